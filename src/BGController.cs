/*
 * Shows the background texture for the background key stored in GameManager, and hides the
 * remove-ads button once ads are bought; Start runs both when the object first becomes active.
 */
using UnityEngine;

public class BGController : MonoBehaviour
{
    public Texture[] textures;
    public UITexture BGtexture;
    public GameObject removeBtn;

    public BGController()
    {
    }

    // Use this for initialization
    void Start()
    {
        SetBG();
        RemoveAdsButton();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetBG()
    {
        // Keys BG1 to BG3 map to textures 1 to 3. Any other key, including an unset one, falls
        // back to textures[0], so the array needs at least four entries.
        switch (GameManager.Instance.CurrrentAppliedBG)
        {
            case "BG1":
                BGtexture.GetComponent<UITexture>().mainTexture = textures[1];
                break;

            case "BG2":
                BGtexture.GetComponent<UITexture>().mainTexture = textures[2];
                break;

            case "BG3":
                BGtexture.GetComponent<UITexture>().mainTexture = textures[3];
                break;

            default:
                BGtexture.GetComponent<UITexture>().mainTexture = textures[0];
                break;
        }
    }

    public void RemoveAdsButton()
    {
        if (GameManager.Instance.IsAdsPurchased == 1)
            removeBtn.SetActive(false);
    }
}
