/*
 * Runs the lesson dashboard screen. The report button and the game-cycle dropdown both show the
 * loading image and ask PostJSON for dashboard data for game_cycle_val. The report button also
 * pauses the shared clock, and cls_btn_new resumes it. Tab buttons swap between blue and orange
 * sprites and show one content panel at a time. Closing destroys the tagged rows that were
 * generated, so the next load starts empty.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class lesson_board : MonoBehaviour {
    public GameObject lesson_bord;
    public GameObject lesson_gameboard_new;
    public GameObject game_board_contents;
    public GameObject game_board_buttons;
    public GameObject gb_content5;
    public GameObject gb_c2_row;
    public GameObject gb_c2_parent;
    public GameObject gb_c3_row;
    public GameObject gb_c3_parent;
    public GameObject gb_c4_row;
    public GameObject gb_c4_parent;
    public GameObject gb_c6_row1;
    public GameObject gb_c6_row2;
    public GameObject gb_c6_parent1;
    public GameObject gb_c6_parent2;
    public GameObject gc_dropdown;
    public Sprite[] blue_btns;
    public Sprite[] orange_btns;
    public GameObject lesson_board_prefabs;
    public Transform ref_lesson_game_brd;
    public static lesson_board thisObject;
    public Text report_text;
    public    bool show_nextseason_popup;
    public ScrollRect lg_scroll_1;
    public ScrollRect lg_scroll_2;
    public ScrollRect lg_scroll_3;
    public ScrollRect lg_scroll_4;
    public ScrollRect lg_scroll_5;
    public ScrollRect lg_scroll_6;
    public ScrollRect lg_scroll_7;
    public GameObject[] hh_economics_ele;
    private bool txt_enble_disable=true;
    [HideInInspector]
    public string game_cycle_val;
    /// <summary>
    /// Sets the static instance that other scripts use to reach this board.
    /// </summary>
    void Awake(){
    	thisObject=this;
    } 
    /// <summary>
    /// A horizontal value of 0 means the left edge and a vertical value of 1 means the top, so all
    /// seven lists return to their top-left corner.
    /// </summary>
    public void scroll_reset(){
    	lg_scroll_1.horizontalNormalizedPosition=0;
    	lg_scroll_1.verticalNormalizedPosition=1;
    	lg_scroll_2.horizontalNormalizedPosition=0;
    	lg_scroll_2.verticalNormalizedPosition=1;
    	lg_scroll_3.horizontalNormalizedPosition=0;
    	lg_scroll_3.verticalNormalizedPosition=1;
    	lg_scroll_4.horizontalNormalizedPosition=0;
    	lg_scroll_4.verticalNormalizedPosition=1;
    	lg_scroll_5.horizontalNormalizedPosition=0;
    	lg_scroll_5.verticalNormalizedPosition=1;
    	lg_scroll_6.horizontalNormalizedPosition=0;
    	lg_scroll_6.verticalNormalizedPosition=1;
    	lg_scroll_7.horizontalNormalizedPosition=0;
    	lg_scroll_7.verticalNormalizedPosition=1;

    }
    // Use this for initialization
    void Start () {
    	game_cycle_val=PostJSON.thisObject.GAME_CYCLE;
    }  
    // Update is called once per frame
    void Update () {
	}
	public void report_btn(){
		
		// While the guide is active the report button does nothing.
		if(!dialouges.isGuidEnabled){
              game_cycle_val=PostJSON.thisObject.GAME_CYCLE;
              IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(true);
              PostJSON.thisObject.Get_lessondashboard_From_server();
              // The clock stays paused until cls_btn_new clears the flag.
              if(Clock_.thisGameObject!=null)  Clock_.thisGameObject.stopTimeFlag=true;
          }

	}
	public void lesson_game_board_cls_btn(){
		lesson_bord.SetActive(false);
		// GetComponentsInChildren returns the root itself at index 0 and, by default, only active
		// descendants. Starting at 1 keeps the root, and the two analytical objects are kept by
		// name.
		Transform[] childern=lesson_board_prefabs.GetComponentsInChildren<Transform>();
		for(int i=1;i<childern.Length;i++){
			if(childern[i].gameObject.transform.name!="Analytical_button" & childern[i].gameObject.transform.name!="AnlayticlText"){
				Destroy(childern[i].gameObject);
			}
		}
		IntilizationOfGameObjecttoJson.thiobject.ref_lesson_game_brd_txt=ref_lesson_game_brd;
		// A next-season popup waits until the old board is closed and then appears.
		if(this.show_nextseason_popup){
			this.show_nextseason_popup=false;
			IntilizationOfGameObjecttoJson.thiobject.next_season_popUp.SetActive(true);
		}

	}
	public void analytical_btn(){
		// Flips the report text on every call, starting from shown on the first click.
		if(txt_enble_disable){
			txt_enble_disable=false;
			report_text.enabled=true;
		}
		else if(!txt_enble_disable){
			txt_enble_disable=true;
			report_text.enabled=false;
		}
		

	}
	public void gb_btn_click(GameObject content){
		GameObject go = EventSystem.current.currentSelectedGameObject;
		// The clicked button's name must hold a 1-based number after the first underscore. For
		// example, "btn_3" gives index 2. A name without one makes int.Parse or the index throw.
		string[] words=go.name.Split(new[]{"_"},System.StringSplitOptions.None);
		int index=int.Parse(words[1])-1;
		ls_helper1(go,content,index);
		scroll_reset();
	}
	public void ls_helper1(GameObject btn ,GameObject cont,int ind){
		// Buttons are matched to sprites by child position, so blue_btns needs at least as many
		// entries as there are buttons.
		for(int i=0;i<game_board_buttons.transform.childCount;i++){
			game_board_buttons.transform.GetChild(i).GetComponent<Image>().sprite=blue_btns[i];
		}
		btn.GetComponent<Image>().sprite=orange_btns[ind];
		for(int i=0;i<game_board_contents.transform.childCount;i++){
			game_board_contents.transform.GetChild(i).gameObject.SetActive(false);
		}
		cont.SetActive(true);
	}
	public void cls_btn_new(){
		remove_active_ele();
		lesson_gameboard_new.SetActive(false);
		if(Clock_.thisGameObject!=null)  Clock_.thisGameObject.stopTimeFlag=false;
	}
	public void remove_active_ele(){
		// FindGameObjectsWithTag finds only active objects, so every panel is reactivated first so
		// that rows in hidden tabs are also destroyed.
		for(int i=0;i<game_board_contents.transform.childCount;i++){
			game_board_contents.transform.GetChild(i).gameObject.SetActive(true);
		}
		GameObject[] gb_c2_=GameObject.FindGameObjectsWithTag("gb_c2_row");
		for(int i=0;i<gb_c2_.Length;i++){
			Destroy(gb_c2_[i]);
		}
		GameObject[] gb_c3_=GameObject.FindGameObjectsWithTag("gb_c3_row");
		for(int i=0;i<gb_c3_.Length;i++){
			Destroy(gb_c3_[i]);
		}
		GameObject[] gb_c4_=GameObject.FindGameObjectsWithTag("gb_c4_row");
		for(int i=0;i<gb_c4_.Length;i++){
			Destroy(gb_c4_[i]);
		}
		GameObject[] gb_c6_row1=GameObject.FindGameObjectsWithTag("gb_c6_row1");
		for(int i=0;i<gb_c6_row1.Length;i++){
			Destroy(gb_c6_row1[i]);
		}
		GameObject[] gb_c6_row2=GameObject.FindGameObjectsWithTag("gb_c6_row2");
		for(int i=0;i<gb_c6_row2.Length;i++){
			Destroy(gb_c6_row2[i]);
		}
	}
	public void gc_onchange(){
		// The dropdown index is zero-based, so option 0 asks for cycle "1".
		game_cycle_val=(gc_dropdown.GetComponent<Dropdown>().value+1).ToString();
		IntilizationOfGameObjecttoJson.thiobject.loading_image.SetActive(true);
		PostJSON.thisObject.Get_lessondashboard_From_server();
	}
}
