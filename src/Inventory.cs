/*
 * Drives the player's held items and inventory from a camera-forward raycast and three input
 * buttons. Each frame Update shows a prompt for whatever lies within 2 units, then handles Grab
 * (collect a barrel item), Use (act with the item named in currentItem) and Throw (the hook).
 * Collected and crafted items go through GrabItem or InstaCraftedItem, which raise a counter and
 * the matching slot in buttons; spending goes through updateInventoryUI, which lowers the slot and
 * frees it at zero. changeItemAnim is the only place that sets currentItem, and it swaps the held
 * model, the use button's look and the BuildingSystem mode together.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

public class Inventory : MonoBehaviour {

    public Collider[] collidersToIgnore;
    public GameObject useButton;
    public UIalert uiAlert;
    /// <summary>
    /// Holds both a Text, whose enabled flag is set every frame, and a UIalert whose ChangeText
    /// sets the prompt wording.
    /// </summary>
    public GameObject uiStaticMessage;

    // Hook
    public Transform hookPos;
    /// <summary>
    /// Mask for the 100-unit hook throw; cullingMask2 is used instead by the prompt, Grab and
    /// purifier rays.
    /// </summary>
    public LayerMask cullingMask;
    public LayerMask cullingMask2;
    /// <summary>
    /// Drawn only while hookThrown is set: point 0 at hookPos, point 1 where the hook landed.
    /// </summary>
    public LineRenderer lineR;

    // Spear
    public AudioClip axeSound;
    public AudioClip spearSound;

    public GameObject axeObj;
    public GameObject spearObj;
    public GameObject hammerObj;
    public GameObject hookObj;

    public GameObject leftArm;
    public GameObject rightArm;

    public Animator anim;
    public AnimationClip grabAnim;

    public Transform cam;

    /// <summary>
    /// Resource counters raised by GrabItem; fruit counts are lowered one at a time when eaten in
    /// Update.
    /// </summary>
    public int wood;
    public int food;
    public int rope;
    public int metal;
    public int leaves;

    /// <summary>
    /// Tool and building counts are raised one at a time by InstaCraftedItem; of these, only can,
    /// canFull and seed are lowered within this class.
    /// </summary>
    public int axe;
    public int spear;
    public int hammer;
    public int foundation;
    public int pillar;
    public int stairs;
    public int can;
    public int canFull;
    public int waterP;
    public int palmZone;
    public int net;
    public int seed;
    public int campfire;

    public int coconut;
    public int apple;
    public int banana;

	/// <summary>
	/// Each slot carries a ButtonUI with an item name (empty when free) and a quantity, plus
	/// children: a "Quantity" text and one icon child per item, named after that item.
	/// </summary>
	public GameObject[] buttons;

	/// <summary>
	/// Shared by every raycast in Update, so each later cast overwrites the earlier result.
	/// </summary>
	public RaycastHit hit;
	/// <summary>
	/// Set only by changeItemAnim; Update branches on it, and the purifier check treats
	/// string.Empty as nothing held.
	/// </summary>
	public string currentItem;

    private bool hookThrown;

	/// <summary>
	/// The held model now shown; each swap hides it before reassigning, so it must reference a
	/// model before the first switch to a tool or building piece.
	/// </summary>
	public GameObject pastObj;
    /// <summary>
    /// Seconds the hook has been out; reset to 0 when it returns after one second.
    /// </summary>
    float timer;

    [HideInInspector]
    public IEnumerator fadeEnumarator;

    /// <summary>
    /// Where the hook model goes back to when a throw ends.
    /// </summary>
    public Transform startingHookPos;

	// Use this for initialization
	void Start () {
        // Stops physics contact between layer 10 and layers 0, 8 and 9 for the whole scene.
        Physics.IgnoreLayerCollision(0, 10);
        Physics.IgnoreLayerCollision(8, 10);
        Physics.IgnoreLayerCollision(9, 10);

	}
	
	// Update is called once per frame
	void Update () {
        // Prompt pass: a 2-unit ray each frame picks the message, and every branch either sets or
        // hides it, so a prompt never lingers after looking away.
        if (Physics.Raycast(cam.position, cam.forward, out hit, 2f,cullingMask2))
        {
            if (hit.transform.tag == "WaterPurifier")
            {
                // A finished purifier offers water, one still busy says it is heating, and an idle
                // empty one shows nothing.
                if (hit.transform.gameObject.GetComponent<WaterPurifier>().isDone)
                {
                    uiStaticMessage.GetComponent<Text>().enabled = true;
                    uiStaticMessage.GetComponent<UIalert>().ChangeText("Press the <i>USE</i> button to grab water");
                }
                else if (!hit.transform.gameObject.GetComponent<WaterPurifier>().isDone && hit.transform.gameObject.GetComponent<WaterPurifier>().isOccupied)
                {
                    uiStaticMessage.GetComponent<Text>().enabled = true;
                    uiStaticMessage.GetComponent<UIalert>().ChangeText("Water is being heated");
                }
                else
                {
                    uiStaticMessage.GetComponent<Text>().enabled = false;
                }
            }
            else if (hit.transform.tag == "PalmZone" && !hit.transform.GetComponent<PalmZone>().seedPlaced)
            {
                // Shown only for a zone still without a seed; once seedPlaced is set the prompt
                // goes.
                uiStaticMessage.GetComponent<Text>().enabled = true;
                uiStaticMessage.GetComponent<UIalert>().ChangeText("Place a seed");
            }
            else
            {
                uiStaticMessage.GetComponent<Text>().enabled = false;
            }
        }
        else
        {
            uiStaticMessage.GetComponent<Text>().enabled = false;
        }
        if (CrossPlatformInputManager.GetButtonDown("Grab"))
        {
            // Grab reaches 10 units, farther than the 2-unit prompt; an object tagged Item must
            // carry a BarrelItem.
            if (Physics.Raycast(cam.position, cam.forward, out hit, 10f, cullingMask2))
            {
                print("Yee");
                if (hit.transform.tag == "Item")
                {
                    print("Goo");
                    leftArm.GetComponent<Animation>().Stop();
                    leftArm.GetComponent<Animation>().clip = grabAnim;
                    leftArm.GetComponent<Animation>().Play();

                    string itemGrabbed = string.Empty;
                    int itemAmount = 0;

                    // Type and amount are read before Destroy, then GrabItem credits them.
                    itemGrabbed = hit.transform.GetComponent<BarrelItem>().itemType;
                    itemAmount = hit.transform.GetComponent<BarrelItem>().amount;

                    Destroy(hit.transform.gameObject);

                    GrabItem(itemGrabbed, itemAmount);
                }
            }
        }
	    // The checks below are separate ifs, so one press runs every block whose condition holds,
	    // in this order.
	    if(CrossPlatformInputManager.GetButtonDown("Use")){
	        
	        // Use on a finished purifier gives a full can; the can is equipped only when nothing
	        // else is held, and this press ends there so the can is not drunk at once.
	        if(Physics.Raycast(cam.position, cam.forward, out hit, 2f,cullingMask2)){
	            if(hit.transform.tag == "WaterPurifier" && hit.transform.gameObject.GetComponent<WaterPurifier>().isDone){
	                hit.transform.gameObject.GetComponent<WaterPurifier>().GrabWater();
	                if(currentItem == string.Empty){
	                    InstaCraftedItem("CanFull", true);
	                    return;
	                }
	                else{
	                    // When something else is held, the full can is only stored and the press
	                    // goes on to the held item's action; for example with "CanFull" already
	                    // held, the count rises here and drops again below as it is drunk.
	                    InstaCraftedItem("CanFull", false);
	                }
	            }
                // Looking at a bed within 2 units starts HealthSystem's FadeScreen coroutine.
                if (hit.transform.tag == "Bed")
                {
                    StartCoroutine(GetComponent<HealthSystem>().FadeScreen());
                }
            }
            print("CoolDone2");
            // Spear: a 10-unit ray with no mask; a shark hit loses 2 health.
            if(currentItem == "Spear")
            {
                GetComponent<AudioSource>().clip = spearSound;
                GetComponent<AudioSource>().Play();
	            anim.SetTrigger("SpearAttack");
	            if(Physics.Raycast(cam.position, cam.forward, out hit, 10f)){
	                if(hit.transform.tag == "Shark"){
	                    hit.transform.gameObject.GetComponent<Shark>().health -= 2;
	                }
	            }
	        }
            if (currentItem == "Axe")
            {
                anim.SetTrigger("UseHammer");
                GetComponent<AudioSource>().clip = axeSound;
                GetComponent<AudioSource>().Play();
                // The axe reaches 5 units: a shark loses 1 health, and a palm is cut down for 4
                // wood through GrabItem.
                if (Physics.Raycast(cam.position, cam.forward, out hit, 5f))
                {
                    if(hit.transform.tag == "Shark")
                    {
                        hit.transform.gameObject.GetComponent<Shark>().health -= 1;
                    }
                    else if(hit.transform.tag == "Palm"){
                        GrabItem("Wood",4);
                        Destroy(hit.transform.gameObject);
                    }
                }
            }
            if(currentItem == "Can" && can > 0){
	            if(Physics.Raycast(cam.position, cam.forward, out hit, 5f)){
	                // Pouring needs a can and a purifier that is not occupied; one can is spent,
	                // the purifier receives the water, and the wait is announced.
	                if(hit.transform.tag == "WaterPurifier" && !hit.transform.gameObject.GetComponent<WaterPurifier>().isOccupied){
	                    can--;
	                    updateInventoryUI("Can");
	                    hit.transform.gameObject.GetComponent<WaterPurifier>().SendWater();
	                    uiAlert.startFade("Wait 15 seconds",0.01f);
	                }
	            }
	        }
	        if(currentItem == "CanFull" && canFull > 0){
	            // Drinking spends one full can and raises water through HealthSystem.
	            canFull--;
	            GetComponent<HealthSystem>().IncreaseWater();
	            updateInventoryUI("CanFull");
	        }
	        if(currentItem == "Seed" && seed > 0){
	            if(Physics.Raycast(cam.position, cam.forward, out hit, 2f)){
	                // Setting seedPlaced is what the zone's own Update watches to start growing a
	                // palm.
	                if(hit.transform.tag == "PalmZone" && !hit.transform.gameObject.GetComponent<PalmZone>().seedPlaced){
	                    seed--;
	                    updateInventoryUI("Seed");
	                    hit.transform.gameObject.GetComponent<PalmZone>().seedPlaced = true;
	                }
	            }
	        }
	        // && binds tighter than ||, so each fruit is checked against its own count, and the
	        // counter and button of the fruit held are lowered.
	        if(currentItem == "Coconut" && coconut > 0 || currentItem == "Apple" && apple > 0 || currentItem == "Banana" && banana > 0){
	            // The condition above guarantees the final else is the banana case.
	            if(currentItem == "Coconut") { coconut--; } else if(currentItem == "Apple") { apple--; } else { banana--; }
	            GetComponent<HealthSystem>().IncreaseFood();
	            // currentItem holds the fruit's name, which is also its slot's item name.
	            updateInventoryUI(currentItem);
	        }
	    }
        // A thrown hook stays out just over one second, then the line hides and the model returns
        // to startingHookPos.
        if (hookThrown)
        {
            timer += Time.deltaTime;
            if (timer > 1.0f)
            {
                timer = 0;
                hookThrown = false;
                lineR.enabled = false;
                hookObj.transform.position = startingHookPos.position;
            }
        }
        // Throwing needs the hook held and no throw in flight; a 100-unit ray with cullingMask
        // aims it.
        if (CrossPlatformInputManager.GetButtonDown("Throw") && currentItem == "Hook" && !hookThrown)
        {
            if (Physics.Raycast(cam.position, cam.forward, out hit, 100, cullingMask))
            {
                // An item hit is collected at once; any other hit still lands the hook there
                // without collecting anything.
                if(hit.transform.gameObject.tag == "Item")
                {
                    string itemGrabbed = string.Empty;
                    int itemAmount = 0;

                    itemGrabbed = hit.transform.GetComponent<BarrelItem>().itemType;
                    itemAmount = hit.transform.GetComponent<BarrelItem>().amount;

                    Destroy(hit.transform.gameObject);

                    GrabItem(itemGrabbed, itemAmount);
                }
                hookThrown = true;
                hookObj.transform.position = hit.point;
                lineR.enabled = true;
                // Endpoint 1 is the hit point, endpoint 0 the hook's hand position.
                lineR.SetPosition(1, hit.point);
                lineR.SetPosition(0, hookPos.position);
            }
        }
	}

    /// <summary>
    /// Same collection as the Grab button, but for a given object instead of a raycast hit; it must
    /// carry a BarrelItem.
    /// </summary>
    public void TouchItem(GameObject hit) {
		leftArm.GetComponent<Animation>().Stop();
		leftArm.GetComponent<Animation>().clip = grabAnim;
		leftArm.GetComponent<Animation>().Play();

		string itemGrabbed = string.Empty;
		int itemAmount = 0;

		itemGrabbed = hit.transform.GetComponent<BarrelItem>().itemType;
		itemAmount = hit.transform.GetComponent<BarrelItem>().amount;

		print(hit.transform.GetComponent<BarrelItem>().amount + " " + hit.transform.GetComponent<BarrelItem>().itemType);

		Destroy(hit.transform.gameObject);

		GrabItem(itemGrabbed, itemAmount);
	}

	/// <summary>
	/// The raw materials, seeds and fruit have counters here; other names are stored only as button
	/// quantities. Buttons fill in array order: the first button already holding the item, or else
	/// the first empty one, takes it. When every button is full of other items the pickup is
	/// dropped from the UI.
	/// </summary>
	public void GrabItem(string itemGrabbed, int itemAmount){

        if (itemGrabbed == "Wood") { wood += itemAmount; }
        else if (itemGrabbed == "Food") { food += itemAmount; }
        else if (itemGrabbed == "Rope") { rope += itemAmount; }
        else if (itemGrabbed == "Metal") { metal += itemAmount; }
        else if (itemGrabbed == "Leaves") { leaves += itemAmount; }
        else if (itemGrabbed == "Seed") { seed += itemAmount; }
        else if (itemGrabbed == "Coconut") { coconut += itemAmount; }
        else if (itemGrabbed == "Apple") { apple += itemAmount; }
        else if (itemGrabbed == "Banana") { banana += itemAmount; }
        
		// Trace with slots [empty, Wood x2] and 3 Wood: slot 0 is empty but Wood already exists,
		// so it is passed over; slot 1 matches and shows 5.
		for(int i=0;i<buttons.Length;i++){
			if(buttons[i].GetComponent<ButtonUI>().item == itemGrabbed){
				buttons[i].GetComponent<ButtonUI>().quantity += itemAmount;
				foreach(Transform btn in buttons[i].transform){
					if(btn.name == "Quantity"){
						// "f0" prints the integer quantity with no decimals.
						btn.gameObject.GetComponent<Text>().text = buttons[i].GetComponent<ButtonUI>().quantity.ToString("f0");
					}
				}
				break;
			}
			// The Exists test keeps an empty slot from taking an item whose own slot comes later
			// in the array.
			if(buttons[i].GetComponent<ButtonUI>().item == string.Empty && !System.Array.Exists(buttons, b => b.GetComponent<ButtonUI>().item == itemGrabbed)){
				buttons[i].GetComponent<ButtonUI>().item = itemGrabbed;
				buttons[i].GetComponent<ButtonUI>().quantity += itemAmount;
				foreach(Transform btn in buttons[i].transform){
					// Turning on the child named after the item shows its icon in the newly
					// claimed slot.
					if(btn.name == itemGrabbed){
						btn.gameObject.SetActive(true);
					}
					if(btn.name == "Quantity"){
						btn.gameObject.GetComponent<Text>().text = buttons[i].GetComponent<ButtonUI>().quantity.ToString("f0");
					}
				}
				break;
			}				
		}
	}
   /// <summary>
   /// Takes one unit of itemPlaced off its slot and refreshes every slot's count text; the caller
   /// lowers its own counter, as Update does with can--.
   /// </summary>
   public void updateInventoryUI(string itemPlaced) {
	
	    for (int i = 0; i < buttons.Length; i++)
	    {
	        if (buttons[i].GetComponent<ButtonUI>().item == itemPlaced)
	        {
	            buttons[i].GetComponent<ButtonUI>().quantity--;
	        }
	        // Checked for every slot, not only the one named: any slot at zero or below is freed.
	        if (buttons[i].GetComponent<ButtonUI>().quantity <= 0)
	        {
	            // Freeing a slot that held a building piece also ends build mode and destroys the
	            // current building preview.
	            if (buttons[i].GetComponent<ButtonUI>().item == "PalmZone" || buttons[i].GetComponent<ButtonUI>().item == "Net" || buttons[i].GetComponent<ButtonUI>().item == "Pillar" || buttons[i].GetComponent<ButtonUI>().item == "Foundation" || buttons[i].GetComponent<ButtonUI>().item == "Stairs" || buttons[i].GetComponent<ButtonUI>().item == "WaterPurifier" || buttons[i].GetComponent<ButtonUI>().item == "Campfire") {
	                GetComponent<BuildingSystem>().isBuilding = false;
	                GetComponent<BuildingSystem>().DestroyCurrentBuilding();
	            }
	            buttons[i].GetComponent<ButtonUI>().item = string.Empty;
	        }
	        foreach (Transform btn in buttons[i].transform)
	        {
	            // Only the icon named itemPlaced is hidden, and only in a slot that reached zero.
	            if (buttons[i].GetComponent<ButtonUI>().quantity <= 0 && btn.name == itemPlaced)
	            {
	                btn.gameObject.SetActive(false);
	            }
	            if (btn.name == "Quantity")
	            {
	                btn.gameObject.GetComponent<Text>().text = buttons[i].GetComponent<ButtonUI>().quantity.ToString("f0");
	            }
	        }
	    }
	}


	/// <summary>
	/// Adds exactly one of itemCrafted: bumps its counter, runs the same slot search as GrabItem,
	/// then equips it if changeAnim is true. Names in neither list, such as "Hook", change nothing
	/// and are not equipped.
	/// </summary>
	public void InstaCraftedItem(string itemCrafted, bool changeAnim){

		if(itemCrafted == "Axe" || itemCrafted == "Hammer" || itemCrafted == "Spear" || itemCrafted == "Can" || itemCrafted == "CanFull" || itemCrafted == "Campfire" || itemCrafted == "PalmZone" || itemCrafted == "WaterPurifier"){

			switch(itemCrafted){
				case "Axe":
					axe++;
				break;
				case "Hammer":
					hammer++;
				break;
				case "Spear":
					spear++;
				break;
				case "Can":
					can++;
				break;
					case "CanFull":
					canFull++;
				break;
				case "PalmZone":
					palmZone++;
				break;
				case "WaterPurifier":
					waterP++;
				break;
                case "Campfire":
                    campfire++;
				break;					
				default:

				break;
			}

			for(int i=0;i<buttons.Length;i++){
				if(buttons[i].GetComponent<ButtonUI>().item == itemCrafted){
					buttons[i].GetComponent<ButtonUI>().quantity ++;
					foreach(Transform btn in buttons[i].transform){
						if(btn.name == "Quantity"){
							btn.gameObject.GetComponent<Text>().text = buttons[i].GetComponent<ButtonUI>().quantity.ToString("f0");
						}
					}
					break;
				}
				if(buttons[i].GetComponent<ButtonUI>().item == string.Empty && !System.Array.Exists(buttons, b => b.GetComponent<ButtonUI>().item == itemCrafted)){
					buttons[i].GetComponent<ButtonUI>().item = itemCrafted;
					buttons[i].GetComponent<ButtonUI>().quantity ++;
					foreach(Transform btn in buttons[i].transform){
						if(btn.name == itemCrafted){
							btn.gameObject.SetActive(true);
						}
						if(btn.name == "Quantity"){
							btn.gameObject.GetComponent<Text>().text = buttons[i].GetComponent<ButtonUI>().quantity.ToString("f0");
						}
						
					}
					break;
				}				
			}
			// Equipping goes through changeItemAnim, which also sets currentItem.
			if(changeAnim){
				changeItemAnim(itemCrafted);
			}
		}
		else if(itemCrafted == "Foundation" || itemCrafted == "Pillar" || itemCrafted == "Stairs" || itemCrafted == "Net"){
			switch(itemCrafted){
				case "Foundation":
					foundation ++;
					break;
				case "Pillar":
					pillar ++;
					break;
				case "Stairs":
					stairs ++;
					break;
				case "Net":
					net ++;
					break;
				default:
					break;
			}

			for(int i=0;i<buttons.Length;i++){
				if(buttons[i].GetComponent<ButtonUI>().item == itemCrafted){
					buttons[i].GetComponent<ButtonUI>().quantity ++;
					foreach(Transform btn in buttons[i].transform){
						if(btn.name == "Quantity"){
							btn.gameObject.GetComponent<Text>().text = buttons[i].GetComponent<ButtonUI>().quantity.ToString("f0");
						}
					}
					break;
				}
				if(buttons[i].GetComponent<ButtonUI>().item == string.Empty && !System.Array.Exists(buttons, b => b.GetComponent<ButtonUI>().item == itemCrafted)){
					buttons[i].GetComponent<ButtonUI>().item = itemCrafted;
					buttons[i].GetComponent<ButtonUI>().quantity ++;
					foreach(Transform btn in buttons[i].transform){
						if(btn.name == itemCrafted){
							btn.gameObject.SetActive(true);
						}
						if(btn.name == "Quantity"){
							btn.gameObject.GetComponent<Text>().text = buttons[i].GetComponent<ButtonUI>().quantity.ToString("f0");
						}
						
					}
					break;
				}				
			}
			if(changeAnim){
				changeItemAnim(itemCrafted);
			}
		}
	}

	/// <summary>
	/// Switches the held item: first the use button (label "Throw" and fill speed 0.5 for the hook,
	/// "Use" and 0.25 otherwise, with only the matching icon child active), then currentItem, then
	/// models, animation and BuildingSystem state by name.
	/// </summary>
	public void changeItemAnim(string itemChanged){

        if (itemChanged == "Hook")
        {
            useButton.GetComponent<ButtonHandler>().Name = "Throw";
            useButton.GetComponent<ButtonHandler>().fillSpeed = 0.5f;
            foreach (Transform child in useButton.transform)
            {
                if (child.gameObject.name == "HookIcon")
                {
                    child.transform.gameObject.SetActive(true);
                }
                else
                {
                    child.transform.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            useButton.GetComponent<ButtonHandler>().Name = "Use";
            useButton.GetComponent<ButtonHandler>().fillSpeed = 0.25f;
            foreach (Transform child in useButton.transform)
            {
                if (child.gameObject.name == "HammerIcon")
                {
                    child.transform.gameObject.SetActive(true);
                }
                else
                {
                    child.transform.gameObject.SetActive(false);
                }
            }

        }
		currentItem = itemChanged;
		switch(itemChanged){

			// Tools replace the held model through pastObj and end build mode.
			case "Axe":
				rightArm.SetActive(true);
				pastObj.SetActive(false);
				pastObj = axeObj;
				pastObj.SetActive(true);
                anim.Play("Idle");
                hookObj.SetActive(false);
                GetComponent<BuildingSystem>().isBuilding = false;
                GetComponent<BuildingSystem>().DestroyCurrentBuilding();
				break;

			// Hammer selects no object, so BuildingSystem keeps its current one; the other pieces
			// pick objects 0, 1, 2 or 4 before build mode starts.
			case "Hammer":					
			case "Foundation":
			case "Pillar":
			case "Stairs":
			case "Net":
				if(itemChanged == "Foundation"){
					GetComponent<BuildingSystem>().currentObject = GetComponent<BuildingSystem>().objects[0];
				}
				else if(itemChanged == "Stairs"){
					GetComponent<BuildingSystem>().currentObject = GetComponent<BuildingSystem>().objects[1];
				}
				else if(itemChanged == "Pillar"){
					GetComponent<BuildingSystem>().currentObject = GetComponent<BuildingSystem>().objects[2];
				}
                else if(itemChanged == "Net"){
                    GetComponent<BuildingSystem>().currentObject = GetComponent<BuildingSystem>().objects[4];
                }
				GetComponent<BuildingSystem>().ChangeCurrentBuilding();
				GetComponent<BuildingSystem>().isBuilding = true;

				pastObj.SetActive(false);
				pastObj = hammerObj;
				pastObj.SetActive(true);
                anim.Play("Idle");
                hookObj.SetActive(false);
				break;

			case "Spear":
                rightArm.SetActive(true);
				pastObj.SetActive(false);
				pastObj = spearObj;
				pastObj.SetActive(true);
                anim.Play("SpearIdle");
                hookObj.SetActive(false);
                GetComponent<BuildingSystem>().isBuilding = false;
                GetComponent<BuildingSystem>().DestroyCurrentBuilding();
				break;

            // Placeable structures pick objects 5, 6 or 7 and enter build mode without changing
            // the held model.
            case "PalmZone":
            case "WaterPurifier":
            case "Campfire":
                if(itemChanged == "PalmZone"){
					GetComponent<BuildingSystem>().currentObject = GetComponent<BuildingSystem>().objects[5];
				}
				else if(itemChanged == "WaterPurifier"){
					GetComponent<BuildingSystem>().currentObject = GetComponent<BuildingSystem>().objects[6];
				}
			    else if(itemChanged == "Campfire"){
					GetComponent<BuildingSystem>().currentObject = GetComponent<BuildingSystem>().objects[7];
				}
				GetComponent<BuildingSystem>().ChangeCurrentBuilding();
				GetComponent<BuildingSystem>().isBuilding = true;
                hookObj.SetActive(false);
                break;

            // Any other name, the hook included, plays HammerDown and ends build mode; only "Hook"
            // shows the hook model.
            default:
                
                if (itemChanged == "Hook")
                {
                    hookObj.SetActive(true);
                }
                else
                {
                    hookObj.SetActive(false);
                }
                anim.Play("HammerDown");
                GetComponent<BuildingSystem>().isBuilding = false;
                GetComponent<BuildingSystem>().DestroyCurrentBuilding();
				break;
		}
	}
}
