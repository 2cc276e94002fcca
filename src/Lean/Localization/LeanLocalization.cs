using System.Collections.Generic;
using UnityEngine;

namespace Lean.Localization
{
	/// <summary>Holds the phrases and the current language; switching the language refreshes every enabled localized component.</summary>
	public class LeanLocalization : MonoBehaviour
	{
		public static LeanLocalization instance;

		public string CurrentLanguage;

		public List<LeanPhrase> phrases = new List<LeanPhrase>();

		protected virtual void Awake()
		{
			instance = this;
		}

		public void SetCurrentLanguage(string newLanguage)
		{
			CurrentLanguage = newLanguage;

			foreach (var localizedBehaviour in FindObjectsOfType<LeanLocalizedBehaviour>())
			{
				if (localizedBehaviour.enabled == true)
				{
					localizedBehaviour.UpdateLocalization();
				}
			}
		}
	}
}
