using UnityEngine;

namespace Lean.Localization
{
	/// <summary>Base of the localized components: hands the current language's translation of PhraseName to UpdateTranslation.</summary>
	public abstract class LeanLocalizedBehaviour : MonoBehaviour
	{
		[LeanPhraseName]
		public string PhraseName;

		public abstract void UpdateTranslation(LeanTranslation translation);

		/// <summary>Passes null when there is no localization, no such phrase or no translation for the current language.</summary>
		public void UpdateLocalization()
		{
			LeanTranslation translation = null;

			if (LeanLocalization.instance != null)
			{
				var phrase = LeanLocalization.instance.phrases.Find(p => p.Name == PhraseName);

				if (phrase != null)
				{
					translation = phrase.FindTranslation(LeanLocalization.instance.CurrentLanguage);
				}
			}

			UpdateTranslation(translation);
		}

		protected virtual void OnEnable()
		{
			UpdateLocalization();
		}
	}
}
