// Small replacement for NGUI's two widgets that the game uses: a label's text and a sprite's fill.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public float fillAmount = 1;
}
