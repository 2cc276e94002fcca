/*
 * Shows a titled message box by filling its four text fields and turning the box on, and hides it
 * by turning it off; as a Singleton, the first instance keeps its object across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DialogueManagerManual
{
    /// <summary>
    /// The message box shared by every scene.
    /// </summary>
    public class DialogueManager : Singleton<DialogueManager>
    {
        public GameObject dialogueBox;
        public Text titleText;
        public Text messageText;
        public Text firstButtonText;
        public Text secondButtonText;

        public void ShowDialogueBox(string title, string message, string firstButton, string secondButton)
        {
            titleText.text = title;
            messageText.text = message;
            firstButtonText.text = firstButton;
            secondButtonText.text = secondButton;
            dialogueBox.SetActive(true);
        }

        public void CloseDialogueBox()
        {
            dialogueBox.SetActive(false);
        }
    }
}
