/*
 * Turns a touch on the 3D farm map into a plot selection, but only while the game state is
 * "planning". Update casts a ray from the main camera at the start of the first touch and matches
 * the hit object's tag against Plot_1 to Plot_8. When CropPlanning has started crop planning, the
 * same tap also opens the crop buttons panel, records the plot on MapButton, fills the shed and
 * pig-count popup with text and fonts from PostJSON, and shows the plot's crop state through
 * CropManager. Every recognised tap ends in Land_info_withStars, which puts the plot's IDs on
 * PostJSON and may request its crop plan from the server. All shared state sits on other classes'
 * static instances.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SimpleJSON;
using System;
using UnityEngine.SceneManagement;


[System.Serializable]
public class RayCasting_to_Land : MonoBehaviour {

    public Transform[] lands_spwanpointsParent,crops_spwanPoint;

	public int Crop_landSelected;
    public GameObject crop;

    public bool land1_ploted=true;
    public bool land2_ploted=true;
    public bool land3_ploted=true;
    public bool land4_ploted=true;

    /// <summary>
    /// Cached once in Awake. While this canvas is active, Update ignores every touch, so nothing on
    /// the map can be picked behind it.
    /// </summary>
    GameObject guidCanvasObj;
    public Text PopUp_Text;


    /// <summary>
    /// Static handle assigned in Awake so other scripts can reach this component without a
    /// serialized reference. If the scene holds several instances, the one whose Awake ran last is
    /// the one stored.
    /// </summary>
    [System.NonSerialized]
    public static RayCasting_to_Land thisGameObject;
    public Image ownerShip_Starimage, landType_Starimage, areaType_Starimage, soilhealth_starimage, insurance_Starimage;

    public Sprite brwonClrStarSprite, pnkClrStarsprit;
    public GameObject cropbuttonsPannel;
    public bool cultivation = false;
    /// <summary>
    /// One array of side blocks per plot. The number in each name matches the N in the tag Plot_N,
    /// and Update passes that array to PlotBlocksHighLit when Plot_N is hit.
    /// </summary>
    public GameObject[] plot1blocks,
        plot2blocks,
        plot3blocks,
        plot4blocks,
        plot5blocks,
        plot6blocks,
        plot7blocks,
        plot8blocks;
    void Awake()
    {
        thisGameObject = this;
        // GameObject.Find only locates active objects, so guide_Canvas has to be active when Awake
        // runs. Update later reads activeSelf on this reference on every new touch.
        guidCanvasObj = GameObject.Find("guide_Canvas");
    }

    void Start() {

        // Runs once, on the first frame this component is enabled. Start comes after the Awake
        // pass of objects loaded with the scene, so singletons assigned in an Awake (as
        // thisGameObject is here) are already set by now.
        PostJSON.thisObject.get_CropDetails_fromServer();
     }
    public void enabled_and_disabled_Stars(){
    }
    void Update()
    {
        // The state is compared as a string. Any other value of gamestate means taps on the map
        // are not handled at all by this component.
        if (ExitGame.thisobj.gamestate == "planning")
        {

            RaycastHit hit;
            Ray ray;

            // Input.touchCount does not count mouse clicks, so only touch input reaches the
            // selection code. Only the first touch (index 0) is ever examined.
            if (Input.touchCount > 0)
            {
                // Acting only on the Began phase gives one selection per tap, rather than one per
                // frame while the finger stays down.
                if (Input.GetTouch(0).phase == TouchPhase.Began && !guidCanvasObj.activeSelf)
                {
                    // The fingerId is passed so the UI check applies to this touch. Without an
                    // argument, the check looks at the mouse pointer instead. A tap that lands on
                    // a UI element is only logged, and nothing on the map is selected.
                    if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                    {
                        Debug.Log("Touched the UI");
                    }
                    else
                    {
                    // Camera.main is the first enabled camera tagged MainCamera. The ray starts at
                    // that camera and passes through the touched screen point.
                    ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                    // The raycast uses unlimited distance and the default layer mask, and it
                    // reports only the nearest collider. If another object lies in front of a
                    // plot, the tap is matched against that object's tag instead. hit.transform is
                    // the Rigidbody's transform when the hit collider has one, otherwise the
                    // collider's own transform.
                    if (Physics.Raycast(ray, out hit))
                    {
                        // Plots are identified by tag alone. A hit on a child collider whose tag
                        // is not exactly Plot_1 to Plot_8 falls through every branch, and the tap
                        // does nothing.
                        if (hit.transform.gameObject.tag == "Plot_1")
                        {
                            // The highlight is applied whether or not crop planning has started.
                            // Only the steps inside the next if depend on that flag.
                            PlotBlocksHighLit.thisObj.highLit_thePlot_side_blocks(plot1blocks);
                            if (CropPlanning.thisObject.start_crop_Planing == true)
                            {
                                cropbuttonsPannel.SetActive(true);
                                // The selected object and its tag are stored on MapButton for
                                // MapButton to use after this tap.
                                MapButton.thisObject.selectedPlot = hit.transform.gameObject;
                                MapButton.thisObject.plotName = hit.transform.gameObject.tag;
                                // The shed number shown to the player is 1-based, while the index
                                // set a few lines below is 0-based.
                                IntilizationOfGameObjecttoJson.thiobject.shedNoTxt.text = "1";
                                IntilizationOfGameObjecttoJson.thiobject.shedTxt.font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.shedTxt.text = PostJSON.thisObject.popup_msgs["shed_select"]["msg_part1"];
                                IntilizationOfGameObjecttoJson.thiobject.pig_count_popup_text.font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.pig_count_popup_text.text = PostJSON.thisObject.popup_msgs["shed_select"]["msg_part2"];
                                // Index = plot number minus one, so Plot_1 gives 0. It must be
                                // assigned before the placeholder line below, which reads it back
                                // to pick the entry from num_of_piglet_each_plot.
                                IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx = 0;
                                // Clearing the field stops a count typed for the previously
                                // selected plot from showing up in this plot's popup.
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.text = string.Empty;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.placeholder.GetComponent<Text>().font = PostJSON.thisObject.font;
                                // The placeholder is the "max" message from popup_msgs followed by
                                // num_of_piglet_each_plot at this plot's index. For example, if
                                // entry 0 is 12, the placeholder for Plot_1 ends in 12. That array
                                // needs at least eight entries, or Plot_8 goes out of range.
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.placeholder.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["max"]["max"] + PostJSON.thisObject.num_of_piglet_each_plot[IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx];
                                // "empty" in CropPlan_Id is the value that picks the no-crop
                                // display. GetComponent returns null when there is no CropPlanId,
                                // so every Plot_N object must carry that component.
                                if (hit.transform.gameObject.GetComponent<CropPlanId>().CropPlan_Id == "empty")
                                {
                                    // The plot's tag string is passed in, so CropManager learns
                                    // which plot to show by name only.
                                    CropManager.thisObject.apply_nrmlImages_to_crp("Plot_1");
                                }
                                else
                                {
                                    // The crop display also receives the hit plot object, so it
                                    // can read that plot's own components.
                                    CropManager.thisObject.plotStausWithCrop("Plot_1", hit.transform.gameObject);
                                }
                                // The dropdown value is the plot number itself (1 for Plot_1), one
                                // more than the shed index above. Setting Dropdown.value to a
                                // different value fires its onValueChanged listeners.
                                AddPlotsInPlotDisplyList.thisObject.PlotList.GetComponent<Dropdown>().value = 1;
                            }
                            // Called for every Plot_1 tap, also when crop planning has not
                            // started, so the IDs on PostJSON follow the most recent tap either
                            // way.
                            Land_info_withStars("Plot_1");
                        }
                        else if (hit.transform.gameObject.tag == "Plot_2")
                        {
                            // Plot_2 repeats the Plot_1 steps with plot2blocks, shed text "2",
                            // index 1 and dropdown value 2.
                            PlotBlocksHighLit.thisObj.highLit_thePlot_side_blocks(plot2blocks);
                            if (CropPlanning.thisObject.start_crop_Planing == true)
                            {
                                cropbuttonsPannel.SetActive(true);
                                MapButton.thisObject.selectedPlot = hit.transform.gameObject;
                                MapButton.thisObject.plotName = hit.transform.gameObject.tag;
                                IntilizationOfGameObjecttoJson.thiobject.shedNoTxt.text = "2";
                                IntilizationOfGameObjecttoJson.thiobject.shedTxt.font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.shedTxt.text = PostJSON.thisObject.popup_msgs["shed_select"]["msg_part1"];
                                IntilizationOfGameObjecttoJson.thiobject.pig_count_popup_text.font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.pig_count_popup_text.text = PostJSON.thisObject.popup_msgs["shed_select"]["msg_part2"];
                                // Plot_2 reads num_of_piglet_each_plot[1] for its placeholder.
                                IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx = 1;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.text = string.Empty;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.placeholder.GetComponent<Text>().font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.placeholder.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["max"]["max"] + PostJSON.thisObject.num_of_piglet_each_plot[IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx];
                                if (hit.transform.gameObject.GetComponent<CropPlanId>().CropPlan_Id == "empty")
                                {
                                    CropManager.thisObject.apply_nrmlImages_to_crp("Plot_2");
                                }
                                else
                                {
                                    CropManager.thisObject.plotStausWithCrop("Plot_2", hit.transform.gameObject);
                                }
                                // Plot_2 sets dropdown value 2.
                                AddPlotsInPlotDisplyList.thisObject.PlotList.GetComponent<Dropdown>().value = 2;
                            }
                            Land_info_withStars("Plot_2");
                        }
                        else if (hit.transform.gameObject.tag == "Plot_3")
                        {
                            // Plot_3 uses plot3blocks, shed text "3", index 2 and dropdown value
                            // 3.
                            PlotBlocksHighLit.thisObj.highLit_thePlot_side_blocks(plot3blocks);
                            if (CropPlanning.thisObject.start_crop_Planing == true)
                            {
                                cropbuttonsPannel.SetActive(true);
                                MapButton.thisObject.selectedPlot = hit.transform.gameObject;
                                MapButton.thisObject.plotName = hit.transform.gameObject.tag;
                                IntilizationOfGameObjecttoJson.thiobject.shedNoTxt.text = "3";
                                IntilizationOfGameObjecttoJson.thiobject.shedTxt.font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.shedTxt.text = PostJSON.thisObject.popup_msgs["shed_select"]["msg_part1"];
                                IntilizationOfGameObjecttoJson.thiobject.pig_count_popup_text.font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.pig_count_popup_text.text = PostJSON.thisObject.popup_msgs["shed_select"]["msg_part2"];
                                // Plot_3 reads num_of_piglet_each_plot[2].
                                IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx = 2;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.text = string.Empty;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.placeholder.GetComponent<Text>().font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.placeholder.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["max"]["max"] + PostJSON.thisObject.num_of_piglet_each_plot[IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx];
                                if (hit.transform.gameObject.GetComponent<CropPlanId>().CropPlan_Id == "empty")
                                {
                                    CropManager.thisObject.apply_nrmlImages_to_crp("Plot_3");
                                }
                                else
                                {
                                    CropManager.thisObject.plotStausWithCrop("Plot_3", hit.transform.gameObject);
                                }
                                AddPlotsInPlotDisplyList.thisObject.PlotList.GetComponent<Dropdown>().value = 3;
                            }
                            Land_info_withStars("Plot_3");
                        }
                        else if (hit.transform.gameObject.tag == "Plot_4")
                        {
                            // Plot_4 uses plot4blocks, shed text "4", index 3 and dropdown value
                            // 4.
                            PlotBlocksHighLit.thisObj.highLit_thePlot_side_blocks(plot4blocks);
                            if (CropPlanning.thisObject.start_crop_Planing == true)
                            {
                                cropbuttonsPannel.SetActive(true);
                                MapButton.thisObject.selectedPlot = hit.transform.gameObject;
                                MapButton.thisObject.plotName = hit.transform.gameObject.tag;
                                IntilizationOfGameObjecttoJson.thiobject.shedNoTxt.text = "4";
                                IntilizationOfGameObjecttoJson.thiobject.shedTxt.font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.shedTxt.text = PostJSON.thisObject.popup_msgs["shed_select"]["msg_part1"];
                                IntilizationOfGameObjecttoJson.thiobject.pig_count_popup_text.font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.pig_count_popup_text.text = PostJSON.thisObject.popup_msgs["shed_select"]["msg_part2"];
                                // Plot_4 reads num_of_piglet_each_plot[3].
                                IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx = 3;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.text = string.Empty;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.placeholder.GetComponent<Text>().font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.placeholder.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["max"]["max"] + PostJSON.thisObject.num_of_piglet_each_plot[IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx];
                                if (hit.transform.gameObject.GetComponent<CropPlanId>().CropPlan_Id == "empty")
                                {
                                    CropManager.thisObject.apply_nrmlImages_to_crp("Plot_4");
                                }
                                else
                                {
                                    CropManager.thisObject.plotStausWithCrop("Plot_4", hit.transform.gameObject);
                                }
                                AddPlotsInPlotDisplyList.thisObject.PlotList.GetComponent<Dropdown>().value = 4;
                            }
                            Land_info_withStars("Plot_4");
                        }
                        else if (hit.transform.gameObject.tag == "Plot_5")
                        {
                            // Plot_5 uses plot5blocks, shed text "5", index 4 and dropdown value
                            // 5.
                            PlotBlocksHighLit.thisObj.highLit_thePlot_side_blocks(plot5blocks);
                            if (CropPlanning.thisObject.start_crop_Planing == true)
                            {
                                cropbuttonsPannel.SetActive(true);
                                MapButton.thisObject.selectedPlot = hit.transform.gameObject;
                                MapButton.thisObject.plotName = hit.transform.gameObject.tag;
                                IntilizationOfGameObjecttoJson.thiobject.shedNoTxt.text = "5";
                                IntilizationOfGameObjecttoJson.thiobject.shedTxt.font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.shedTxt.text = PostJSON.thisObject.popup_msgs["shed_select"]["msg_part1"];
                                IntilizationOfGameObjecttoJson.thiobject.pig_count_popup_text.font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.pig_count_popup_text.text = PostJSON.thisObject.popup_msgs["shed_select"]["msg_part2"];
                                // Plot_5 reads num_of_piglet_each_plot[4].
                                IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx = 4;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.text = string.Empty;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.placeholder.GetComponent<Text>().font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.placeholder.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["max"]["max"] + PostJSON.thisObject.num_of_piglet_each_plot[IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx];
                                if (hit.transform.gameObject.GetComponent<CropPlanId>().CropPlan_Id == "empty")
                                {
                                    CropManager.thisObject.apply_nrmlImages_to_crp("Plot_5");
                                }
                                else
                                {
                                    CropManager.thisObject.plotStausWithCrop("Plot_5", hit.transform.gameObject);
                                }
                                AddPlotsInPlotDisplyList.thisObject.PlotList.GetComponent<Dropdown>().value = 5;
                            }
                            Land_info_withStars("Plot_5");
                        }
                        else if (hit.transform.gameObject.tag == "Plot_6")
                        {
                            // Plot_6 uses plot6blocks, shed text "6", index 5 and dropdown value
                            // 6.
                            PlotBlocksHighLit.thisObj.highLit_thePlot_side_blocks(plot6blocks);
                            if (CropPlanning.thisObject.start_crop_Planing == true)
                            {
                                cropbuttonsPannel.SetActive(true);
                                MapButton.thisObject.selectedPlot = hit.transform.gameObject;
                                MapButton.thisObject.plotName = hit.transform.gameObject.tag;
                                IntilizationOfGameObjecttoJson.thiobject.shedNoTxt.text = "6";
                                IntilizationOfGameObjecttoJson.thiobject.shedTxt.font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.shedTxt.text = PostJSON.thisObject.popup_msgs["shed_select"]["msg_part1"];
                                IntilizationOfGameObjecttoJson.thiobject.pig_count_popup_text.font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.pig_count_popup_text.text = PostJSON.thisObject.popup_msgs["shed_select"]["msg_part2"];
                                // Plot_6 reads num_of_piglet_each_plot[5].
                                IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx = 5;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.text = string.Empty;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.placeholder.GetComponent<Text>().font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.placeholder.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["max"]["max"] + PostJSON.thisObject.num_of_piglet_each_plot[IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx];
                                if (hit.transform.gameObject.GetComponent<CropPlanId>().CropPlan_Id == "empty")
                                {
                                    CropManager.thisObject.apply_nrmlImages_to_crp("Plot_6");
                                }
                                else
                                {
                                    CropManager.thisObject.plotStausWithCrop("Plot_6", hit.transform.gameObject);
                                }
                                AddPlotsInPlotDisplyList.thisObject.PlotList.GetComponent<Dropdown>().value = 6;
                            }
                            Land_info_withStars("Plot_6");
                        }
                        else if (hit.transform.gameObject.tag == "Plot_7")
                        {
                            // Plot_7 uses plot7blocks, shed text "7", index 6 and dropdown value
                            // 7.
                            PlotBlocksHighLit.thisObj.highLit_thePlot_side_blocks(plot7blocks);
                            if (CropPlanning.thisObject.start_crop_Planing == true)
                            {
                                cropbuttonsPannel.SetActive(true);
                                MapButton.thisObject.selectedPlot = hit.transform.gameObject;
                                MapButton.thisObject.plotName = hit.transform.gameObject.tag;
                                IntilizationOfGameObjecttoJson.thiobject.shedNoTxt.text = "7";
                                IntilizationOfGameObjecttoJson.thiobject.shedTxt.font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.shedTxt.text = PostJSON.thisObject.popup_msgs["shed_select"]["msg_part1"];
                                IntilizationOfGameObjecttoJson.thiobject.pig_count_popup_text.font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.pig_count_popup_text.text = PostJSON.thisObject.popup_msgs["shed_select"]["msg_part2"];
                                // Plot_7 reads num_of_piglet_each_plot[6].
                                IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx = 6;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.text = string.Empty;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.placeholder.GetComponent<Text>().font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.placeholder.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["max"]["max"] + PostJSON.thisObject.num_of_piglet_each_plot[IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx];
                                if (hit.transform.gameObject.GetComponent<CropPlanId>().CropPlan_Id == "empty")
                                {
                                    CropManager.thisObject.apply_nrmlImages_to_crp("Plot_7");
                                }
                                else
                                {
                                    CropManager.thisObject.plotStausWithCrop("Plot_7",hit.transform.gameObject);
                                }
                                AddPlotsInPlotDisplyList.thisObject.PlotList.GetComponent<Dropdown>().value = 7;
                            }
                            Land_info_withStars("Plot_7");
                        }
                        else if (hit.transform.gameObject.tag == "Plot_8")
                        {
                            // Plot_8 uses plot8blocks, shed text "8", index 7 and dropdown value
                            // 8.
                            PlotBlocksHighLit.thisObj.highLit_thePlot_side_blocks(plot8blocks);
                            if (CropPlanning.thisObject.start_crop_Planing == true)
                            {
                                cropbuttonsPannel.SetActive(true);
                                MapButton.thisObject.selectedPlot = hit.transform.gameObject;
                                MapButton.thisObject.plotName = hit.transform.gameObject.tag;
                                IntilizationOfGameObjecttoJson.thiobject.shedNoTxt.text = "8";
                                IntilizationOfGameObjecttoJson.thiobject.shedTxt.font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.shedTxt.text = PostJSON.thisObject.popup_msgs["shed_select"]["msg_part1"];
                                IntilizationOfGameObjecttoJson.thiobject.pig_count_popup_text.font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.pig_count_popup_text.text = PostJSON.thisObject.popup_msgs["shed_select"]["msg_part2"];
                                // Plot_8 reads the last required entry,
                                // num_of_piglet_each_plot[7].
                                IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx = 7;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.text = string.Empty;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.placeholder.GetComponent<Text>().font = PostJSON.thisObject.font;
                                IntilizationOfGameObjecttoJson.thiobject.pig_cnt_popup_input_field_txt.placeholder.GetComponent<Text>().text = PostJSON.thisObject.popup_msgs["max"]["max"] + PostJSON.thisObject.num_of_piglet_each_plot[IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx];
                                if (hit.transform.gameObject.GetComponent<CropPlanId>().CropPlan_Id == "empty")
                                {
                                    CropManager.thisObject.apply_nrmlImages_to_crp("Plot_8");
                                }
                                else
                                {
                                    CropManager.thisObject.plotStausWithCrop("Plot_8", hit.transform.gameObject);
                                }
                                AddPlotsInPlotDisplyList.thisObject.PlotList.GetComponent<Dropdown>().value = 8;
                            }
                            Land_info_withStars("Plot_8");
                        }

                    }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Maps a plot name to a 0-based slot N-1 and sets PostJSON's ASSET_ID from Plot_asset_id at
    /// that slot. It then checks Plots at the same slot for a mapped ID and, if there is one,
    /// requests the crop plan. Both arrays need at least eight entries. Any string other than the
    /// sixteen accepted names does nothing, and it does not clear landSelected or the earlier IDs.
    /// </summary>
    public void Land_info_withStars(string land_tag_id)
    {
        // Both the tag form with an underscore and the form with a space are accepted, so callers
        // passing either spelling reach the same branch.
        if (land_tag_id == "Plot_1" || land_tag_id == "Plot 1")
        {
            // Set on every accepted name and never reset in this method.
            PlotBlocksHighLit.thisObj.landSelected = true;
            // ASSET_ID is replaced even when no request follows below. Any later request that
            // reads ASSET_ID therefore uses this plot's asset.
            PostJSON.thisObject.ASSET_ID = PostJSON.thisObject.Plot_asset_id[0];
            // A Mapped_crp_ID of "-1" means no crop is mapped to this plot. In that case no
            // request is sent, and PIG_TYPE_ID keeps the value from whichever plot or pig was picked
            // before.
            if (IntilizationOfGameObjecttoJson.thiobject.Plots[0].GetComponent<CropPlanId>().Mapped_crp_ID != "-1")
            {
                // PIG_TYPE_ID has to be assigned before the request, because the request reads the
                // IDs stored on PostJSON rather than taking arguments.
                PostJSON.thisObject.PIG_TYPE_ID = IntilizationOfGameObjecttoJson.thiobject.Plots[0].GetComponent<CropPlanId>().Mapped_crp_ID;

                PostJSON.thisObject.get_CropPlan_fromServer();
            }

            enabled_and_disabled_Stars();
        }
        else if (land_tag_id == "Plot_2" || land_tag_id == "Plot 2")
        {
            // "Plot_2" or "Plot 2" uses slot 1 of Plot_asset_id and Plots.
            PlotBlocksHighLit.thisObj.landSelected = true;
            PostJSON.thisObject.ASSET_ID = PostJSON.thisObject.Plot_asset_id[1];
            if (IntilizationOfGameObjecttoJson.thiobject.Plots[1].GetComponent<CropPlanId>().Mapped_crp_ID != "-1")
            {
                PostJSON.thisObject.PIG_TYPE_ID = IntilizationOfGameObjecttoJson.thiobject.Plots[1].GetComponent<CropPlanId>().Mapped_crp_ID;

                PostJSON.thisObject.get_CropPlan_fromServer();
            }

            enabled_and_disabled_Stars();
        }
        else if (land_tag_id == "Plot_3" || land_tag_id == "Plot 3")
        {
            // "Plot_3" or "Plot 3" uses slot 2.
            PlotBlocksHighLit.thisObj.landSelected = true;
            PostJSON.thisObject.ASSET_ID = PostJSON.thisObject.Plot_asset_id[2];
            if (IntilizationOfGameObjecttoJson.thiobject.Plots[2].GetComponent<CropPlanId>().Mapped_crp_ID != "-1")
            {
                PostJSON.thisObject.PIG_TYPE_ID = IntilizationOfGameObjecttoJson.thiobject.Plots[2].GetComponent<CropPlanId>().Mapped_crp_ID;

                PostJSON.thisObject.get_CropPlan_fromServer();
            }

            enabled_and_disabled_Stars();
        }
        else if (land_tag_id == "Plot_4" || land_tag_id == "Plot 4")
        {
            // "Plot_4" or "Plot 4" uses slot 3.
            PlotBlocksHighLit.thisObj.landSelected = true;
            PostJSON.thisObject.ASSET_ID = PostJSON.thisObject.Plot_asset_id[3];
            if (IntilizationOfGameObjecttoJson.thiobject.Plots[3].GetComponent<CropPlanId>().Mapped_crp_ID != "-1")
            {
                PostJSON.thisObject.PIG_TYPE_ID = IntilizationOfGameObjecttoJson.thiobject.Plots[3].GetComponent<CropPlanId>().Mapped_crp_ID;

                PostJSON.thisObject.get_CropPlan_fromServer();
            }

            enabled_and_disabled_Stars();
        }
        else if (land_tag_id == "Plot_5" || land_tag_id == "Plot 5")
        {
            // "Plot_5" or "Plot 5" uses slot 4.
            PlotBlocksHighLit.thisObj.landSelected = true;
            PostJSON.thisObject.ASSET_ID = PostJSON.thisObject.Plot_asset_id[4];
            if (IntilizationOfGameObjecttoJson.thiobject.Plots[4].GetComponent<CropPlanId>().Mapped_crp_ID != "-1")
            {
                PostJSON.thisObject.PIG_TYPE_ID = IntilizationOfGameObjecttoJson.thiobject.Plots[4].GetComponent<CropPlanId>().Mapped_crp_ID;

                PostJSON.thisObject.get_CropPlan_fromServer();
            }

            enabled_and_disabled_Stars();
        }
        else if (land_tag_id == "Plot_6" || land_tag_id == "Plot 6")
        {
            // "Plot_6" or "Plot 6" uses slot 5.
            PlotBlocksHighLit.thisObj.landSelected = true;
            PostJSON.thisObject.ASSET_ID = PostJSON.thisObject.Plot_asset_id[5];
            if (IntilizationOfGameObjecttoJson.thiobject.Plots[5].GetComponent<CropPlanId>().Mapped_crp_ID != "-1")
            {
                PostJSON.thisObject.PIG_TYPE_ID = IntilizationOfGameObjecttoJson.thiobject.Plots[5].GetComponent<CropPlanId>().Mapped_crp_ID;

                PostJSON.thisObject.get_CropPlan_fromServer();
            }

            enabled_and_disabled_Stars();
        }
        else if (land_tag_id == "Plot_7" || land_tag_id == "Plot 7")
        {
            // "Plot_7" or "Plot 7" uses slot 6.
            PlotBlocksHighLit.thisObj.landSelected = true;
            PostJSON.thisObject.ASSET_ID = PostJSON.thisObject.Plot_asset_id[6];
            if (IntilizationOfGameObjecttoJson.thiobject.Plots[6].GetComponent<CropPlanId>().Mapped_crp_ID != "-1")
            {
                PostJSON.thisObject.PIG_TYPE_ID = IntilizationOfGameObjecttoJson.thiobject.Plots[6].GetComponent<CropPlanId>().Mapped_crp_ID;

                PostJSON.thisObject.get_CropPlan_fromServer();
            }

            enabled_and_disabled_Stars();
        }
        else if (land_tag_id == "Plot_8" || land_tag_id == "Plot 8")
        {
            // "Plot_8" or "Plot 8" uses slot 7, the last slot both arrays must have.
            PlotBlocksHighLit.thisObj.landSelected = true;
            PostJSON.thisObject.ASSET_ID = PostJSON.thisObject.Plot_asset_id[7];
            if (IntilizationOfGameObjecttoJson.thiobject.Plots[7].GetComponent<CropPlanId>().Mapped_crp_ID != "-1")
            {
                PostJSON.thisObject.PIG_TYPE_ID = IntilizationOfGameObjecttoJson.thiobject.Plots[7].GetComponent<CropPlanId>().Mapped_crp_ID;

                PostJSON.thisObject.get_CropPlan_fromServer();
            }

            enabled_and_disabled_Stars();
        }
    }
    public void crop_Instiantiate()
    {
    }
    /// <summary>
    /// Hides the given Text component 2.5 seconds after it is started. It must be run through
    /// StartCoroutine. WaitForSeconds counts scaled time, so the wait does not finish while
    /// Time.timeScale is 0. If this component is disabled or destroyed first, the text stays
    /// visible.
    /// </summary>
    IEnumerator time_to_disapperdialougebox(Text PopUp_text)
    {
        yield return new WaitForSeconds(2.5f);

        // Only the Text component is disabled, not its GameObject. Showing the message again means
        // setting enabled back to true.
        PopUp_text.enabled = false;
    }
}
