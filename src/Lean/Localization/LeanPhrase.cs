using UnityEngine;
using System;
using System.Collections.Generic;

namespace Lean.Localization
{
	/// <summary>This class allows you to store multiple translations (e.g. for multiple languages) with an associated name.</summary>
	[Serializable]
	public class LeanPhrase
	{
		public string                 Name;
		public List<LeanTranslation> Translations = new List<LeanTranslation>();

		/// <summary>This allows you to find a translation with the specified language name (e.g. "English"), or null if none could be found.</summary>
		public LeanTranslation FindTranslation(string language)
		{
			// Exact, case-sensitive match on language name; the first match wins.
			return Translations.Find(t => t.Language == language);
		}

		/// <summary>This allows you to make sure a translation with the specified language name is added.</summary>
		public LeanTranslation AddTranslation(string language)
		{
			var translation = FindTranslation(language);
            
			if (translation == null)
			{
				translation          = new LeanTranslation();
				translation.Language = language;

				Translations.Add(translation);
			}

			return translation;
		}
	}
}
