using UnityEngine;

public class DialogController : MonoBehaviour
{
    public DialogController()
    {
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnOKButtonClicked()
    {
        // Hides the dialog rather than destroying it, so it can be shown again.
        gameObject.SetActive(false);
    }
}
