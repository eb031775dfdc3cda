using System.Collections.Generic;                   // Enable list data type
using UnityEngine;                                  // Enable UnityEngine functions
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;       // Mobile function depency

public class UIManager : MonoBehaviour
{
    public List<GameObject> allButtons;                             // List to group all buttons inside the inventory UI

    public GameObject buttonsP1;                                    // First page of inventory buttons
    public GameObject buttonsP2;                                    // Second page of inventory buttons
    public GameObject buttonsP3;                                    // Actual inventory items

    public List<GameObject> hold1 = new List<GameObject>();         // List holder for buttonsP1                       
    public List<GameObject> hold2 = new List<GameObject>();         // List holder for buttonsP2   

    public Inventory inventory;                                     // Access to inventory script

    public GameObject b1;                                           // Mobile button B1
    public GameObject b2;                                           // Mobile button B2
    public GameObject b3;                                           // Mobile button B3
    public GameObject b4;                                           // Mobile button B4
    public GameObject b5;                                           // Mobile button B5
    public GameObject b6;                                           // Mobile button B6
    public GameObject b7;                                           // Mobile button B7
    public GameObject b8;                                           // Mobile button B8
    public GameObject b9;                                           // Mobile button B9
    public GameObject b10;                                          // Mobile button B10

    public GameObject border;                                       // Border object that highlights each button for mobile
    
    public string[] items;                                          // Array thats saves the item unser each button
    public int[] quantity;                                          // Array that saves the quantities for each button

    [HideInInspector]
    public GameObject pastMenu1;                                    // Holder of the open menu in level 1
    public GameObject pastMenu2;                                    // Holder of the open menu in level 2
    public GameObject pastMenu3;                                    // Holder of the open menu in level 3

    public GameObject currentButton;                                // Holder of the current button selected in the mobile interface

    public GameObject selectedGlow;                                 // UI Button to highlight the slected inventory items 
    
    public bool inventoryIsOpen;                                    // Checker variable to see if the inventory is open to act accordingly

    public int pastlevel;                                           // Last mobile interface level opened 

    public GameObject extraButton1;                                 // First slected inventory item
    public GameObject mainButton1;                                  // Second selected inventory item

    /// <summary>
    /// The order of children sets list indices, and the sync between hold1 and hold2 relies on them
    /// matching.
    /// </summary>
    private void Start()
    {
        // Add all items in the first group into a list
        foreach (Transform button1 in this.buttonsP1.transform)
        {
            this.hold1.Add(button1.gameObject);
            this.allButtons.Add(button1.gameObject);
        }

        // Add all items in the second group in a seccond list
        foreach (Transform button2 in this.buttonsP2.transform)
        {
            // Page-two buttons go only into allButtons, not hold1.
            this.allButtons.Add(button2.gameObject);
        }

        // Add all items in the third group in a seccond list, technically both the same
        foreach (Transform button3 in this.buttonsP3.transform)
        {
            this.hold2.Add(button3.gameObject);
        }
    }

    private void Update()
    {
        // Checks if mobile button 1 is pressed and acts accordingly
        if (CrossPlatformInputManager.GetButtonDown("B1"))
        {
            // Only acts if the pressed button is not the one already selected
            if (this.currentButton != this.b1)
            {
                this.border.transform.position = this.b1.transform.position;                            // Moves border to the button selected
                this.currentButton = this.b1;                                                           // Changes value holder to this new button
                string itemRec = this.b1.GetComponent<ButtonUI>().item;                                 // Look for the item that the button holds
                this.inventory.changeItemAnim(itemRec);                                                 // Sends the item held by the selected button to inventory
            }
        }
        // Steps repeat until mobile button 5
        else if (CrossPlatformInputManager.GetButtonDown("B2"))
        {
            if (this.currentButton != this.b2)
            {
                this.border.transform.position = this.b2.transform.position;
                this.currentButton = this.b2;
                string itemRec = this.b2.GetComponent<ButtonUI>().item;
                this.inventory.changeItemAnim(itemRec);
            }
        }
        else if (CrossPlatformInputManager.GetButtonDown("B3"))
        {
            if (this.currentButton != this.b3)
            {
                this.border.transform.position = this.b3.transform.position;
                this.currentButton = this.b3;
                string itemRec = this.b3.GetComponent<ButtonUI>().item;
                this.inventory.changeItemAnim(itemRec);
            }
        }
        else if (CrossPlatformInputManager.GetButtonDown("B4"))
        {
            if (this.currentButton != this.b4)
            {
                this.border.transform.position = this.b4.transform.position;
                this.currentButton = this.b4;
                string itemRec = this.b4.GetComponent<ButtonUI>().item;
                this.inventory.changeItemAnim(itemRec);
            }
        }
        else if (CrossPlatformInputManager.GetButtonDown("B5"))
        {
            if (this.currentButton != this.b5)
            {
                this.border.transform.position = this.b5.transform.position;
                this.currentButton = this.b5;
                string itemRec = this.b5.GetComponent<ButtonUI>().item;
                this.inventory.changeItemAnim(itemRec);
            }
        }

        // Swap the two selected items in the inventory
        if (this.inventoryIsOpen && extraButton1 != null && mainButton1 != null)
        {
            // Item reassignment
            string mainRec = this.extraButton1.GetComponent<ButtonUI>().item;               // Save item of first slected button
            // Item and quantity are saved first because the next lines overwrite the extra slot.
            int quanRec = this.extraButton1.GetComponent<ButtonUI>().quantity;              // Save quantity of first selected button

            this.extraButton1.GetComponent<ButtonUI>().item = this.mainButton1.GetComponent<ButtonUI>().item;   // Reassign first selected item (part one)
            this.extraButton1.GetComponent<ButtonUI>().quantity = this.mainButton1.GetComponent<ButtonUI>().quantity;   // Reassign first selected quantity (part one)

            this.mainButton1.GetComponent<ButtonUI>().quantity = quanRec;// Part two of first selected quantity
            this.mainButton1.GetComponent<ButtonUI>().item = mainRec;    // Part two of first selected item

            // Picking the same slot twice passes the same object as both main and extra; the swap
            // then leaves the slot unchanged.
            changeInventory(mainButton1, extraButton1);     // Update the inventory 

            this.selectedGlow.SetActive(false);             // Disable highlighter
            this.mainButton1 = null;                        // Reset first selected button
            this.extraButton1 = null;                       // Reset second selected button
        }
    }

    // Change any item and quantities selected
    void changeInventory(GameObject main, GameObject extra)
    {
        GameObject mainRec = null;                                              // Holder of selected inventory item

        // Every slot from index 0 is matched, so a main slot always finds its hotbar button.
        for (int i = 0; i < this.hold1.Count; i++)
        {
           if (this.hold2[i] == main)
            {
                mainRec = this.hold1[i];
            }
        }

        foreach (Transform tr in main.transform)
        {
            if (tr.name == main.GetComponent<ButtonUI>().item)
            {
                tr.gameObject.SetActive(true);
            }else
            {
                tr.gameObject.SetActive(false);
            }


            if (tr.name == "Quantity")
            {
                tr.gameObject.SetActive(true);
                tr.gameObject.GetComponent<Text>().text = main.GetComponent<ButtonUI>().quantity.ToString("f0");
            }
        }
        mainRec.GetComponent<ButtonUI>().item = main.GetComponent<ButtonUI>().item;
        mainRec.GetComponent<ButtonUI>().quantity = main.GetComponent<ButtonUI>().quantity;

        foreach (Transform tr in mainRec.transform)
        {
            if (tr.name == main.GetComponent<ButtonUI>().item)
            {
                tr.gameObject.SetActive(true);
            }
            else
            {
                tr.gameObject.SetActive(false);
            }


            if (tr.name == "Quantity")
            {
                tr.gameObject.SetActive(true);
                tr.gameObject.GetComponent<Text>().text = main.GetComponent<ButtonUI>().quantity.ToString("f0");
            }
        }



        foreach (Transform tr in extra.transform)
        {
            if (tr.name == extra.GetComponent<ButtonUI>().item)
            {
                tr.gameObject.SetActive(true);
            }
            else
            {
                tr.gameObject.SetActive(false);
            }


            if (tr.name == "Quantity")
            {
                tr.gameObject.SetActive(true);
                tr.gameObject.GetComponent<Text>().text = extra.GetComponent<ButtonUI>().quantity.ToString("f0");
            }
        }
    }
}
