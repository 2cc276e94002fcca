using UnityEngine;
using System;

namespace Lean.Localization
{
    /// <summary>This class stores data about a specific phrase translation.</summary>
    [Serializable]
    public class LeanTranslation
    {
        /// <summary>
        /// Must equal the language names used by SetCurrentLanguage, such as "English".
        /// </summary>
        public string Language;
        public string Text;
        public UnityEngine.Object Object;
    }
}
