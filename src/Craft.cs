/*
 * Crafts itemToCraft by spending the wood, rope, metal and leaves costs set on this component from
 * the linked Inventory, then shows the new totals on the inventory buttons. CraftItem does
 * nothing, and shows no message, unless all four stocks cover their costs. Each inventory button
 * needs a ButtonUI, because every child of every button triggers a GetComponent lookup on it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Craft : MonoBehaviour {
    public string itemToCraft;
    public Inventory invScript;
    public int wood;
    public int rope;
    public int metal;
    public int leaves;

	// Use this for initialization
	void Start () {
	}
	
	public void CraftItem () {
        // All four checks must pass. For example, a wood cost of 3 against 2 wood in stock skips
        // crafting entirely.
        if(invScript.wood >= wood && invScript.rope >= rope && invScript.metal >= metal && invScript.leaves >= leaves)
        {
            invScript.wood -= wood;
            invScript.rope -= rope;
            invScript.leaves -= leaves;
            invScript.metal -= metal;

            // The stock was reduced above first, so each label shows the new total. For example,
            // 10 wood minus a cost of 3 displays "7".
            for (int i = 0; i < invScript.buttons.Length; i++)
            {
                foreach (Transform child in invScript.buttons[i].transform)
                {
                    // Only the child named Quantity is changed, and the matching cost is also
                    // taken off that button's own ButtonUI quantity.
                    if (invScript.buttons[i].GetComponent<ButtonUI>().item == "Wood")
                    {
                        if (child.name == "Quantity")
                        {
                            invScript.buttons[i].GetComponent<ButtonUI>().quantity -= wood;
                            child.gameObject.GetComponent<Text>().text = invScript.wood.ToString("f0");
                        }
                    }
                    else
                        if (invScript.buttons[i].GetComponent<ButtonUI>().item == "Rope")
                        {
                            if (child.name == "Quantity")
                            {
                                invScript.buttons[i].GetComponent<ButtonUI>().quantity -= rope;
                                child.gameObject.GetComponent<Text>().text = invScript.rope.ToString("f0");
                            }
                        }
                        else
                            if (invScript.buttons[i].GetComponent<ButtonUI>().item == "Leaves")
                            {
                                if (child.name == "Quantity")
                                {
                                    invScript.buttons[i].GetComponent<ButtonUI>().quantity -= leaves;
                                    child.gameObject.GetComponent<Text>().text = invScript.leaves.ToString("f0");
                                }
                            }
                            else
                                if (invScript.buttons[i].GetComponent<ButtonUI>().item == "Metal")
                                {
                                    if (child.name == "Quantity")
                                    {
                                        invScript.buttons[i].GetComponent<ButtonUI>().quantity -= metal;
                                        child.gameObject.GetComponent<Text>().text = invScript.metal.ToString("f0");
                                    }
                                }


                }

            }

            // The second argument is true only when the inventory has no current item.
            if (invScript.currentItem == string.Empty)
            {
                invScript.InstaCraftedItem(itemToCraft, true);
            }
            else
            {
                invScript.InstaCraftedItem(itemToCraft, false);
            }
            
        }

        
	}
}
