/*
 * Handles crafting and inventory menu buttons. A non-main button opens its submenu and closes the
 * one opened last at its level, from 1 to 3, which is kept in UIManager's pastMenu fields. A main
 * button toggles its menu after closing the other main menu. The button named Inventory also
 * copies items and quantities from the buttons in hold1 to those in hold2, and sets
 * inventoryIsOpen, which lets UIManager swap items.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI2 : MonoBehaviour
{
    public UIManager uiMng;
    public GameObject menuToOpen;
    public GameObject otherMenu;
    public bool isMain;
    public int level;
    [HideInInspector]
    public bool menuIsOpen;

    private void Start()
    {
    }

    public void CraftManager()
    {
        if (!this.isMain)
        {
            if (this.level == 1)
            {
                if (this.uiMng.pastMenu1 != null)
                {
                    // Closing the last opened submenu keeps one open per level; on the first click
                    // pastMenu is null and nothing is closed. Clicking the same button again
                    // closes its own menu and then reopens it.
                    this.uiMng.pastMenu1.GetComponent<UI2>().menuToOpen.SetActive(false);
                }
                this.uiMng.pastMenu1 = base.gameObject;
                this.menuToOpen.SetActive(true);
            }
            // A level other than 1, 2 or 3 opens nothing.
            if (this.level == 2)
            {
                if (this.uiMng.pastMenu2 != null)
                {
                    this.uiMng.pastMenu2.GetComponent<UI2>().menuToOpen.SetActive(false);
                }
                this.uiMng.pastMenu2 = base.gameObject;
                this.menuToOpen.SetActive(true);
            }
            if (this.level == 3)
            {
                if (this.uiMng.pastMenu3 != null)
                {
                    this.uiMng.pastMenu3.GetComponent<UI2>().menuToOpen.SetActive(false);
                }
                this.uiMng.pastMenu3 = base.gameObject;
                this.menuToOpen.SetActive(true);
            }
        }
        else
        {
            if (this.otherMenu.activeInHierarchy)
            {
                // GetComponentInParent also checks otherMenu itself, so this clears the flag on
                // the nearest UI2 at or above it, and that button's next click opens the menu.
                this.otherMenu.GetComponentInParent<UI2>().menuIsOpen = false;
                this.otherMenu.SetActive(false);
            }
            if (!this.menuIsOpen)
            {
                this.menuToOpen.SetActive(true);
                if (base.gameObject.name == "Inventory")
                {
                    // Every child of each button group, from index 0, takes part in the sync.
                    // hold2 must be at least as long as hold1.
                    for (int i = 0; i < this.uiMng.hold1.Count; i++)
                    {
                        this.uiMng.hold2[i].GetComponent<ButtonUI>().item = this.uiMng.hold1[i].GetComponent<ButtonUI>().item;
                        // Each hold2 button shows only the child named after its item. The
                        // Quantity child is hidden by that check but then shown again with the
                        // count, so it is always visible.
                        foreach (Transform child in this.uiMng.hold2[i].transform)
                        {
                            if (child.name == this.uiMng.hold1[i].GetComponent<ButtonUI>().item)
                            {
                                child.gameObject.SetActive(true);
                            }
                            else
                            {
                                child.gameObject.SetActive(false);
                            }
                            if (child.name == "Quantity")
                            {
                                this.uiMng.hold2[i].GetComponent<ButtonUI>().quantity = this.uiMng.hold1[i].GetComponent<ButtonUI>().quantity;
                                child.gameObject.SetActive(true);
                                // "f0" formats the count with no decimals, so a quantity of 3
                                // shows as "3".
                                child.gameObject.GetComponent<Text>().text = this.uiMng.hold1[i].GetComponent<ButtonUI>().quantity.ToString("f0");
                            }
                        }
                    }
                    this.uiMng.inventoryIsOpen = true;
                }
                this.menuIsOpen = true;
            }
            else
            {
                this.menuToOpen.SetActive(false);
                if (base.gameObject.name == "Inventory")
                {
                    // Clearing the flag stops UIManager from swapping selected items while the
                    // inventory is closed.
                    this.uiMng.inventoryIsOpen = false;
                }
                this.menuIsOpen = false;
            }
        }
    }
}
