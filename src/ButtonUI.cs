/*
 * Records a clicked inventory button on the shared UIManager as the extra or the main pick of a
 * swap pair, and moves the selection glow onto it when it is the first pick.
 */
using UnityEngine;

public class ButtonUI : MonoBehaviour
{
    public UIManager mngScript;
    public string item;
    public int quantity;
    public bool isVisible;
    public bool isMain;
    public bool isExtra;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void SelectThis()
    {
        if (this.isExtra)
        {
            // The glow only marks the first pick; once both slots are filled, UIManager's Update
            // swaps their items while the inventory is open and clears both slots.
            this.mngScript.extraButton1 = base.gameObject;
            if (this.mngScript.mainButton1 == null)
            {
                this.mngScript.selectedGlow.SetActive(true);
                this.mngScript.selectedGlow.transform.position = base.gameObject.transform.position;
            }
        }
        if (this.isMain)
        {
            this.mngScript.mainButton1 = base.gameObject;
            if (this.mngScript.extraButton1 == null)
            {
                this.mngScript.selectedGlow.SetActive(true);
                this.mngScript.selectedGlow.transform.position = base.gameObject.transform.position;
            }
        }
    }
}
