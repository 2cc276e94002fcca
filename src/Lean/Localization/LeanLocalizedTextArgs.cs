using UnityEngine;
using UnityEngine.UI;

namespace Lean.Localization
{
	/// <summary>This component allows you to change a Unity UI Text's text with the specified phrase.
	/// It also allows you to pass in an array of arguments, which will then be used to perform a String.Format on the translation text.
	/// If the phrase couldn't be found, then the text will be equal to FallbackText.</summary>
	[ExecuteInEditMode]
	[DisallowMultipleComponent]
	[RequireComponent(typeof(Text))]
	public class LeanLocalizedTextArgs : LeanLocalizedBehaviour
	{
		[TooltipAttribute("If PhraseName couldn't be found, this text will be used")]
		public string FallbackText;

		/// <summary>This stores the arguments used to format the text.</summary>
		[System.NonSerialized]
        public object[] Args;
        
        /// <summary>
        /// Grows Args to fit index and refreshes only on a change; negative indices are ignored.
        /// </summary>
        public void SetArg(object arg, int index)
		{
			if (index >= 0)
			{
				var changed = false;
                
				if (Args == null)
				{
					Args    = new object[index + 1];
					changed = true;
				}
				else if (index >= Args.Length)
				{
					System.Array.Resize(ref Args, index + 1);
					changed = true;
				}

				// Compares references, so an equal boxed value passed again still counts as
				// changed.
				if (Args[index] != arg)
				{
					Args[index] = arg;
					changed     = true;
				}

				if (changed == true)
				{
					UpdateLocalization();
				}
			}
		}

		public override void UpdateTranslation(LeanTranslation translation)
		{
			var text = GetComponent<Text>();

			if (translation != null)
			{
				if (Args != null)
				{
					// Format placeholders in the translation must be within Args length or
					// string.Format throws.
					text.text = string.Format(translation.Text, Args);
				}
				else
				{
					text.text = translation.Text;
				}
			}
			else if (Args != null)
			{
				text.text = string.Format(FallbackText, Args);
			}
			else
			{
				text.text = FallbackText;
			}
		}

		/// <summary>
		/// With no fallback set, the text's initial contents become the fallback.
		/// </summary>
		protected virtual void Awake()
		{
			if (string.IsNullOrEmpty(FallbackText) == true)
			{
				var text = GetComponent<Text>();

				FallbackText = text.text;
			}
		}
	}
}
