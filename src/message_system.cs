/*
 * Opens and closes the in-game message view. Opening fetches messages from the server through
 * PostJSON unless the guide is running, and both actions pause or resume the clock only while it
 * is showing.
 */
using UnityEngine;
using UnityEngine.UI;
using Mono.Data.Sqlite;
public class message_system : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void message_btn_clck()
    {
        if(!dialouges.isGuidEnabled)
 {
        if (IntilizationOfGameObjecttoJson.thiobject.clock.activeSelf)
        {
            Clock_.thisGameObject.stopTimeFlag = true;
        }
        PostJSON.thisObject.Get_game_messages_From_server();
    }
    }
    public void message_form_close_btn() {
        if (IntilizationOfGameObjecttoJson.thiobject.clock.activeSelf)
        {
            Clock_.thisGameObject.stopTimeFlag = false;
        }
        IntilizationOfGameObjecttoJson.thiobject.message.gameObject.SetActive(false);
    }

}
