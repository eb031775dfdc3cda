/*
 * Shows a floating alert text. startFade sets the message, puts the text back at startingPos and
 * restores its starting color. Update then moves the text toward limit and lowers its alpha by the
 * fade speed each frame, until the text is fully transparent and is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIalert : MonoBehaviour
{
    public Transform startingPos;
    public Transform limit;
    public Color startingColor;
    public float speed;
    private float fadeSpeed;
    public bool fade;

    private void Start()
    {
        // Captured once at start, so every new alert begins at the original opacity.
        this.startingColor = base.GetComponent<Text>().color;
    }

    private void Update()
    {
        if (this.fade)
        {
            base.transform.position = Vector3.MoveTowards(base.transform.position, this.limit.position, this.speed);
            base.GetComponent<Text>().color -= new Color(0f, 0f, 0f, this.fadeSpeed);
            if (base.GetComponent<Text>().color.a <= 0f)
            {
                // fade stays true after the text is hidden, so the move and fade go on running
                // until the next startFade.
                base.GetComponent<Text>().enabled = false;
            }
        }
    }

    public void startFade(string textReceived, float fadingSpeed)
    {
        this.fadeSpeed = fadingSpeed;
        base.GetComponent<Text>().text = textReceived;
        this.fade = true;
        base.GetComponent<Text>().enabled = true;
        base.transform.position = this.startingPos.position;
        base.GetComponent<Text>().color = this.startingColor;
    }

    /// <summary>
    /// Only the wording changes here; the position, color and fade state stay as they are.
    /// </summary>
    public void ChangeText(string textReceived)
    {
        base.GetComponent<Text>().text = textReceived;
    }
}
