using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

/// <summary>
/// Serializable so each entry can be filled in the inspector; name is matched as a literal string
/// throughout BuildingSystem, so it must equal one of the names Update and startPreview test.
/// </summary>
[System.Serializable]
public class buildObjects
{
    public string name;          
    public GameObject preview;   
    /// <summary>
    /// Not read anywhere in this class; placement cost is taken from the Inventory counters
    /// instead.
    /// </summary>
    public int gold;
}

/// <summary>
/// Drives placing pieces: a preview follows the camera raycast, turns green or red, and on "Use" a
/// copy is instantiated and one unit is taken from the matching Inventory counter.
/// </summary>
public class BuildingSystem : MonoBehaviour
{
	public GameObject hitGameObject;
	public AudioClip hammerSound;
	public UIalert uiAlertScript;
	public Animator anim;
	public GameObject extraFloorTrigger;
	public List<buildObjects> objects = new List<buildObjects>();       // This is the list of objects that we can place.
	public Material[] realMat;
	public Material greenMat;
	public Material redMat;
	public buildObjects currentObject;    // This is the current selected object that we want to place.
	public Vector3 currentPos;           // This is where the hit was during the raycast of the mouse
	public Transform currentPreview;     // This is the current instantiated prefab that we are moving around and if we place we destroy and replace with actual prefab
	public Transform cam;                // Holds Camera info that we use for the raycast starting point
	public RaycastHit hit;               // This the object that is holding the hit information for the mouse rayacst into the world
	public LayerMask layer;
	public float offset = 1f;          // This holds how far above the grid we want to offset the tower from the ground
	public float gridSize = 1f;
	public bool isBuilding;
    /// <summary>
    /// Set by startPreview each frame; Update only places when it is true.
    /// </summary>
    bool isPlaceable = false;
    /// <summary>
    /// Cleared while this object's trigger overlaps an existing piece, so pieces cannot be placed
    /// while the player stands inside one.
    /// </summary>
    bool isPlaceable2 = true;
	GameObject hitCollider;
	GameObject pastHitCollider;

    /// <summary>
    /// Snapped to 0, 90, 180 or 270 degrees from the player's heading; also used when a new preview
    /// is created.
    /// </summary>
    int currentRotation = 0;
    
	//Create our Preview object, determine where place it based off a raycast where the mouse is,
	//check update for clicking on object and placing
	private void Start()
	{
		// Assumes the list has at least one entry; an empty list throws here.
		currentObject = objects[0];
	}

	private void Update()
	{
		if (isBuilding == true)
		{
            // Stairs are the only piece whose preview turns with the player, snapped to quarter
            // turns; e.g. a heading of 135 gives 90.
            if (currentObject.name == "Stairs")
            {
                if (transform.eulerAngles.y >= 0 && transform.eulerAngles.y < 90)
                    currentRotation = 0;
                if (transform.eulerAngles.y >= 90 && transform.eulerAngles.y < 180)
                    currentRotation = 90;
                if (transform.eulerAngles.y >= 180 && transform.eulerAngles.y < 270)
                    currentRotation = 180;
                // eulerAngles.y stays below 360, so the upper bound of 365 covers the whole last
                // quarter.
                if (transform.eulerAngles.y >= 270 && transform.eulerAngles.y < 365)
                    currentRotation = 270;

                currentPreview.transform.eulerAngles = new Vector3(0f, currentRotation, 0f);
            }
			
			// Must run before the click check so isPlaceable reflects this frame's raycast.
			startPreview();  // This is what dictates where our preview object can be placed and where

			// The hammer animation plays on every valid click, even when the stock check below
			// fails.
			if (isPlaceable == true && CrossPlatformInputManager.GetButtonDown("Use"))         // If the button is pressed, attempt to place object
			{
				anim.SetTrigger("UseHammer");
    
                // Each branch checks its own stock counter; a piece with zero stock falls through
                // to the "Not enough resources" alert.
                if (currentObject.name == "Foundation" && GetComponent<Inventory>().foundation > 0)
                {
                    GetComponent<Inventory>().updateInventoryUI("Foundation");
                    GetComponent<AudioSource>().clip = hammerSound;
                    GetComponent<AudioSource>().Play();
                    GetComponent<Inventory>().foundation -= 1;
                    // The placed copy is cloned from the preview itself, so it keeps the preview's
                    // children and position.
                    GameObject newTile = Instantiate(currentPreview.transform.gameObject, currentPreview.position, Quaternion.identity) as GameObject;
                    newTile.GetComponentInChildren<Renderer>().material = realMat[0];
                    // Each child becomes a snap target that later pieces can aim at.
                    foreach (Transform child in newTile.transform)
                    {
                        child.gameObject.AddComponent<PreviewObject>();
                        child.gameObject.SetActive(true);
                    }
                    // Blocks a second foundation on the same spot until the next raycast sets it
                    // again.
                    isPlaceable = false;
                }else if (currentObject.name == "Stairs" && GetComponent<Inventory>().stairs > 0)
                {
                    GetComponent<Inventory>().updateInventoryUI("Stairs");
                    GetComponent<AudioSource>().clip = hammerSound;
                    GetComponent<AudioSource>().Play();
                    GetComponent<Inventory>().stairs -= 1;
                    GameObject newTile = Instantiate(currentPreview.transform.gameObject, currentPreview.position, currentPreview.rotation) as GameObject;
                    newTile.transform.FindChild("Stairs").GetComponent<Renderer>().material = realMat[0];

                    foreach (Transform child in newTile.transform)
                    {
                        // Marks the stair triggers as sitting on a foundation.
                        if (child.name == "PillarTrigger" || child.name == "SecondTrigger")
                        {
                            child.GetComponent<Stairs>().foundationOccupied = true;
                        }
                    }
                    

                }else if(currentObject.name == "Pillar" && GetComponent<Inventory>().pillar > 0)
                {
                    GetComponent<Inventory>().updateInventoryUI("Pillar");
                    GetComponent<AudioSource>().clip = hammerSound;
                    GetComponent<AudioSource>().Play();
                    GetComponent<Inventory>().pillar -= 1;
                    GameObject newTile = Instantiate(currentPreview.transform.gameObject, currentPreview.position, Quaternion.identity) as GameObject;
                    newTile.transform.FindChild("Pillar").GetComponent<Renderer>().material = realMat[1];
                    // hitCollider comes from the last successful raycast in startPreview, so the
                    // foundation that was aimed at is marked as taken.
                    hitCollider.GetComponent<PreviewObject>().isOccupied = true;
                }else if(currentObject.name == "Floor")
                {
                    GetComponent<AudioSource>().clip = hammerSound;
                    GetComponent<AudioSource>().Play();
                    GameObject newTile = Instantiate(currentPreview.transform.gameObject, currentPreview.position, Quaternion.identity) as GameObject;
                    newTile.transform.GetComponentInChildren<Renderer>().material = realMat[1];
                    // Expects the hit object's parent to have a "PillarHolder" child with a Pillar
                    // component; otherwise this throws.
                    hit.transform.parent.FindChild("PillarHolder").GetComponent<Pillar>().ActivateOthers();

                }
                else if (currentObject.name == "PalmZone" && GetComponent<Inventory>().palmZone > 0)
                {
                    GetComponent<Inventory>().updateInventoryUI("PalmZone");
                    GetComponent<Inventory>().palmZone -= 1;
                    GameObject newTile = Instantiate(currentPreview.transform.gameObject, currentPreview.position, currentPreview.rotation) as GameObject;
                    newTile.transform.GetComponentInChildren<Renderer>().material = realMat[2];
                    newTile.GetComponent<BoxCollider>().enabled = true;
                    // Moves the preview off the spot just built so the same click frame does not
                    // leave it overlapping the new object.
                    currentPreview.transform.position += new Vector3(1, 0, 1);
                }
                else if (currentObject.name == "WaterPurifier" && GetComponent<Inventory>().waterP > 0)
                {
                    GetComponent<Inventory>().updateInventoryUI("WaterPurifier");
                    GetComponent<Inventory>().waterP -= 1;
                    GameObject newTile = Instantiate(currentPreview.transform.gameObject, currentPreview.position, Quaternion.identity) as GameObject;
                    newTile.transform.GetComponentInChildren<Renderer>().material = realMat[2];
                    newTile.GetComponent<BoxCollider>().enabled = true;
                    newTile.GetComponent<WaterPurifier>().enabled = true;
                    currentPreview.transform.position += new Vector3(1, 0, 1);
                }
                else if (currentObject.name == "Net" && GetComponent<Inventory>().net > 0)
                {
                    GetComponent<AudioSource>().clip = hammerSound;
                    GetComponent<AudioSource>().Play();
                    GetComponent<Inventory>().updateInventoryUI("Net");
                    GetComponent<Inventory>().net -= 1;
                    GameObject newTile = Instantiate(currentPreview.transform.gameObject, currentPreview.position, currentPreview.rotation) as GameObject;
                    newTile.transform.GetComponentInChildren<Renderer>().material = realMat[2];
                }
                else if (currentObject.name == "Campfire" && GetComponent<Inventory>().campfire > 0)
                {
                    GetComponent<Inventory>().updateInventoryUI("Campfire");
                    GetComponent<Inventory>().campfire -= 1;
                    GameObject newTile = Instantiate(currentPreview.transform.gameObject, currentPreview.position, currentPreview.rotation) as GameObject;
                    newTile.transform.GetComponent<Renderer>().material = realMat[3];
                    newTile.GetComponent<BoxCollider>().enabled = true;
                    currentPreview.transform.position += new Vector3(1, 0, 1);
                }
                else
                {
                    uiAlertScript.startFade("Not enough resources", 0.025f);
                }


            }
		}
	}

    /// <summary>
    /// Any overlap with a built piece blocks placing until OnTriggerExit fires.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.tag == "Foundation" || col.tag == "FoundationCol" || col.tag == "Stairs" || col.tag == "Pillar")
        {
            isPlaceable2 = false;
        }


    }
    void OnTriggerExit(Collider col)
    {
        if (col.tag == "Foundation" || col.tag == "FoundationCol" || col.tag == "Stairs" || col.tag == "Pillar")
        {
            isPlaceable2 = true;
        }
    }


	// This is called when our UI system pass through a different object info it is off the object in the inspector
	public void ChangeCurrentBuilding()
	{
		// Only one preview exists at a time; the old one is removed before the new one is made.
		if (currentPreview != null)									// If there is an object already there, destory it before we create a new one
		{
			Destroy(currentPreview.gameObject);
		}

		// Uses the last snapped rotation so a stairs preview keeps its heading.
		GameObject newTile = Instantiate(currentObject.preview,currentPos, Quaternion.Euler(new Vector3(0, currentRotation, 0))) as GameObject;          // This criates a new preview object from the list of objects select from UI
        currentPreview = newTile.transform;                                                     // We cache the newly created object in the update for use to destory when needed

	}

	public void DestroyCurrentBuilding()
	{
		if (currentPreview != null)									// If there is an object already there, destory it
		{
			Destroy(currentPreview.gameObject);
		}
    }

	//Raycast from player perspective, if we hit ground/plot, then enable preview display and position it where placement would be
	public void startPreview()
	{
        //Variables:
        // 1st parameter is position. Since, we want the ray originate from the middle of the player we insert cam.position.
        // 2nd parameter is Direction
        // 3rd parameter is Output from the Ray
        // 4th parameter is Max distance
        // 5th parameter is Layer. We can put different layers in. For this one we see only Layers that are in "layer" 
        if (Physics.Raycast(cam.position, cam.forward, out hit, 10, layer))
		{
            // The ray is limited to 10 units and to the layers in the layer mask.
            hitGameObject = hit.transform.gameObject;
            // Ignores hits on the player's own collider.
            if (hit.transform != transform)
			{

                if (currentObject.name == "Foundation")
                {
                    hitGameObject = hit.transform.gameObject;
                    // Foundations snap to "FoundationCol" grid points; anything else shows red at
                    // the raw hit point.
                    if (hit.transform.gameObject.tag == "FoundationCol" && isPlaceable2)
                    {
                        hitCollider = hit.transform.gameObject;
      
                        // This tells us where we have hit and where we want the preview object to go
                        currentPreview.position = hit.transform.gameObject.transform.position;
                        currentPreview.gameObject.GetComponentInChildren<Renderer>().material = greenMat;
                        isPlaceable = true;
                    }
                    else
                    {
                        currentPreview.gameObject.GetComponentInChildren<Renderer>().material = redMat;
                        isPlaceable = false;
                        showPreview(hit);
                    }
                }
                // Stairs snap onto a foundation and turn green only when both end triggers report
                // free space.
                if (currentObject.name == "Stairs")
                {
                    if (hit.transform.gameObject.tag == "Foundation" && isPlaceable2)
                    {
                        // This tells us where we have hit and where we want the preview object to go
                        currentPreview.position = hit.transform.gameObject.transform.position;
                        if (currentPreview.FindChild("PillarTrigger").GetComponent<Stairs>().canPlace == true &&
                             currentPreview.FindChild("SecondTrigger").GetComponent<Stairs>().canPlace == true)
                        {
                            currentPreview.FindChild("Stairs").GetComponent<Renderer>().material = greenMat;
                            isPlaceable = true;
                        }
                        else
                        {
                            currentPreview.FindChild("Stairs").GetComponent<Renderer>().material = redMat;
                            isPlaceable = false;
                        }
                    }
                    else if(hit.transform.gameObject.tag == "Water")
                    {
                        isPlaceable = false;
                        currentPreview.FindChild("Stairs").GetComponent<Renderer>().material = redMat;
                        showPreview(hit);
                    }
                }
                if (currentObject.name == "Pillar")
                {
                    if (hit.transform.gameObject.tag == "Foundation")
                    {
                        // This tells us where we have hit and where we want the preview object to go
                        currentPreview.position = hit.transform.gameObject.transform.position;
                        // Expects every "Foundation" object to carry a PreviewObject; the red
                        // state also enlarges the preview to 1.2 on x and z as a visual cue.
                        if (hit.transform.gameObject.GetComponent<PreviewObject>().isOccupied == false && isPlaceable2)
                        {
                            currentPreview.transform.localScale = new Vector3(1,1,1);
                            hitCollider = hit.transform.gameObject;
                            currentPreview.gameObject.transform.FindChild("Pillar").GetComponent<Renderer>().material = greenMat;
                            isPlaceable = true;
                            
                        }
                        else
                        {
                            currentPreview.transform.localScale = new Vector3(1.2f, 1, 1.2f);
                            currentPreview.gameObject.transform.FindChild("Pillar").GetComponent<Renderer>().material = redMat;
                            isPlaceable = false;
                        }
                    }
                }
                if (currentObject.name == "Floor")
                {
                    if (hit.transform.gameObject.tag == "FoundationCol")
                    {
                        // This tells us where we have hit and where we want the preview object to go
                        
                        currentPreview.position = hit.transform.gameObject.transform.position;
                        // Floors are only allowed on grid points higher than 2 units, so they
                        // cannot go at ground level.
                        if (currentPreview.position.y > 2)
                        {
                            hitCollider = hit.transform.gameObject;
                            currentPreview.gameObject.GetComponentInChildren<Renderer>().material = greenMat;
                            isPlaceable = true;
                            
                        }
                        else
                        {
                            currentPreview.gameObject.GetComponentInChildren<Renderer>().material = redMat;
                            isPlaceable = false;
                            showPreview(hit);
                        }
                    }
                }
                if(currentObject.name == "PalmZone"  || currentObject.name == "WaterPurifier" || currentObject.name == "Campfire")
                {
                    
                    if(hit.transform.gameObject.tag == "Foundation" )
                    {
                        isPlaceable = true;

                        // These models are authored lying down, so a -90 x rotation stands them
                        // up.
                        if (currentObject.name == "PalmZone" || currentObject.name == "Campfire")
                        {
                            Vector3 rot = currentPreview.transform.eulerAngles;
                            rot.x = -90;
                            currentPreview.transform.eulerAngles = rot;
                        }
                        
                        if(currentObject.name == "Campfire")
                        {
                            currentPreview.gameObject.GetComponentInChildren<Renderer>().material = greenMat;
                            // Lifted 0.2 units above the hit point.
                            showPreview(hit,new Vector3(0,.2f,0));
                        }
                        else
                        {
                            currentPreview.gameObject.GetComponentInChildren<Renderer>().material = greenMat;
                            showPreview(hit);
                        }
                    }
                    else
                    {
                        currentPreview.gameObject.GetComponentInChildren<Renderer>().material = redMat;
                        isPlaceable = false;
                       
                    }
                }
                // Nets snap to grid points and are laid on their side with a -90 z rotation.
                if(currentObject.name == "Net")
                {
                    hitGameObject = hit.transform.gameObject;
                    
                    if (hit.transform.gameObject.tag == "FoundationCol" && isPlaceable2)
                    {
                        hitCollider = hit.transform.gameObject;
      
                        // This tells us where we have hit and where we want the preview object to go
                        currentPreview.position = hit.transform.gameObject.transform.position;
                        currentPreview.gameObject.GetComponentInChildren<Renderer>().material = greenMat;
                        isPlaceable = true;
                        Vector3 rot = currentPreview.transform.eulerAngles;
                        rot.x = 0;
                        rot.y = 0;
                        rot.z = -90;
                        currentPreview.transform.eulerAngles = rot;
                    }
                    else
                    {
                        currentPreview.gameObject.GetComponentInChildren<Renderer>().material = redMat;
                        isPlaceable = false;
                        showPreview(hit);
                    }
                }

            }
		}
		else
		{
			// A ray that meets nothing leaves nothing to place on.
			isPlaceable = false;
		}
    }
        
    public void showPreview (RaycastHit hit2)
    {
        // Keeps currentPos in step so a new preview appears where the last one was.
        currentPos = hit2.point;
        currentPreview.position = currentPos;
    }
    public void showPreview(RaycastHit hit2,Vector3 addPos)
    {
        currentPos = hit2.point + addPos;
        currentPreview.position = currentPos;
    }
}
