/*
 * Gives an Image the sprite that the main-menu controller's sprite handler maps to spriteName,
 * once at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetButtonUi : MonoBehaviour {


    [SerializeField]
    private SpriteName spriteName;

    private Image spriteImage;

	// Use this for initialization
	void Start () {
        SetSprite();
	}

    void OnEnable()
    {
        // OnEnable runs before Start on first activation, so the Image is cached in time for
        // SetSprite.
        spriteImage = GetComponent<Image>();
    }

    void SetSprite()
    {
        if (Singleton<GameControllerMainMenu>.Instance && spriteImage)
        {
            spriteImage.sprite = Singleton<GameControllerMainMenu>.Instance.uiSpriteHandler.GetSprite(spriteName);
        }
    }
}
