using UnityEngine;
using UnityEngine.UI;

namespace Lean.Localization
{
	/// <summary>This component allows you to change a Unity UI Text's font with the specified phrase.
	/// If the phrase couldn't be found, then the font will be equal to FallbackFont.</summary>
	[ExecuteInEditMode]
	[DisallowMultipleComponent]
	[RequireComponent(typeof(Text))]
	public class LeanLocalizedTextFont : LeanLocalizedBehaviour
	{
		[TooltipAttribute("If PhraseName couldn't be found, this font will be used")]
		public Font FallbackFont;

		public override void UpdateTranslation(LeanTranslation translation)
		{
			var text = GetComponent<Text>();

			if (translation != null)
			{
				// A translation whose Object is not a Font leaves the text with a null font.
				text.font = translation.Object as Font;
			}
			else
			{
				text.font = FallbackFont;
			}
		}

		/// <summary>
		/// With no fallback set, the text's starting font becomes the fallback.
		/// </summary>
		protected virtual void Awake()
		{
			if (FallbackFont == null)
			{
				var text = GetComponent<Text>();

				FallbackFont = text.font;
			}
		}
	}
}
