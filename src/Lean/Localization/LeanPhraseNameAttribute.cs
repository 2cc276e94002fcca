using UnityEngine;

namespace Lean.Localization
{
	/// <summary>This class allows you to specify that a function parameter is a phrase name, so it will get a drop down of phrase names in the inspector.</summary>
	public class LeanPhraseNameAttribute : PropertyAttribute
	{
	}
}
