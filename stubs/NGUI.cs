// Stands in for NGUI's widgets: a label's text, a sprite's fill and a texture widget's texture,
// held as values, drawn nowhere.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISprite : MonoBehaviour
{
    public float fillAmount = 1;
}

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
}
