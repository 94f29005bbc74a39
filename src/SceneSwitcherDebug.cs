/*
 * Debug keys: 1 logs health, 2 logs whether a save exists, 3 logs the current form, 4 adds a key,
 * 5 wipes all PlayerPrefs, 8 sets a checkpoint, 9 reloads it, and 0 clears the save.
 */
using UnityEngine;

using PSM = PlayerStatus;

public class SceneSwitcherDebug : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {   
        if (Input.GetKeyDown(KeyCode.Alpha1))    
        {
            Debug.Log(PSM.Health);
            
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))    
        {
            Debug.Log(CheckpointManager.SaveAvailable());
            
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))    
        {
            Debug.Log(PlayerStatus.CurrentForm);
            
        }if (Input.GetKeyDown(KeyCode.Alpha4))    
        {
            Debug.Log("adding keys");

            EventManager.Publish(new ItemPickupEvent(Itemtype.Key));
        }if (Input.GetKeyDown(KeyCode.Alpha5))    
        {
             // Unlike ClearSave, this also removes SaveVersion and AmbientLight, so the next
             // ValidateVersion call reads version 0 and resets the data.
             PlayerPrefs.DeleteAll();
        }
        if (Input.GetKeyDown(KeyCode.Alpha8))
        {
            Debug.Log("Set Checkpoint");
            EventManager.Publish(new CheckpointReached());
        }if (Input.GetKeyDown(KeyCode.Alpha9))    
        {
            Debug.Log("Reload Checkpoint");
            EventManager.Publish(new ReloadCheckpoint());
        }if (Input.GetKeyDown(KeyCode.Alpha0))    
        {
             CheckpointManager.ClearSave();
        }
        
    }
}
