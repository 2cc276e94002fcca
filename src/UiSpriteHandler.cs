using UnityEngine;

/// <summary>
/// The menu button pictures, one for each SpriteName, in the enum's order.
/// </summary>
public class UiSpriteHandler : MonoBehaviour
{
    public Sprite[] sprites;

    public Sprite GetSprite(SpriteName spriteName)
    {
        return sprites[(int)spriteName];
    }
}

public enum SpriteName
{
    Play,
    Settings,
    Exit,
    Store,
    Language,
    Back
}
