/*
 * Builds a shed picker on a Unity UI Dropdown from the shed lists in PostJSON, then turns the
 * chosen option into updates on other scene singletons. Start fills the options and switches on
 * the shed objects. particular_plot_id reads the Dropdown on its own GameObject. A single shed is
 * matched by exact name to a fixed slot, 0 to 7, which drives the block highlight, MapButton's
 * selection, the four plan texts and the land info. The last option builds PostJSON's Land arrays
 * and shows totals over all sheds. All of this goes through static instances set in Awake, so
 * PostJSON must hold its data before Start runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Drives the shed dropdown: option 0 is the "select" prompt, options 1..N map to
/// asset_name[0..N-1], and option N+1 is "all".
/// </summary>
[System.Serializable]
public class AddPlotsInPlotDisplyList : MonoBehaviour
{	public GameObject PlotList;
	
	/// <summary>
	/// Set in Awake, so other scripts can only use it from Start onward.
	/// </summary>
	[System.NonSerialized] public static AddPlotsInPlotDisplyList thisObject;
	
	/// <summary>
	/// Shed objects addressed by fixed slot: "Shed 1" uses element 0 and "Shed 8" uses element 7.
	/// Each element must carry a CropPlanId component. The "all" branch reads its first
	/// notEmptydata elements.
	/// </summary>
	public GameObject[] plotsObject;
	
	/// <summary>
	/// Start switches on the first asset_name.Length entries. The "all" branch counts every active
	/// entry in the whole array, so entries already active in the scene are counted too.
	/// </summary>
	public GameObject[] main_plots_object;
	
	/// <summary>
	/// Holds the last selected shed's slot, 0 to 7, between calls. It is not reset, so a shed name
	/// that matches none of the eight literals leaves the previous slot in place.
	/// </summary>
	public int index = 0;
	
	/// <summary>
	/// When more than one instance wakes, each Awake overwrites the static, so the last one to wake
	/// wins.
	/// </summary>
	public virtual void Awake()
	{
		thisObject = this;
	}
	
	/// <summary>
	/// Reads display_asset_name, popup_msgs and font from PostJSON, so those must be filled before
	/// this frame.
	/// </summary>
	public virtual void Start()
	{
		// Order matters: the prompt must sit at index 0 and "all" last, because particular_plot_id
		// subtracts 1 from the value and treats anything past asset_name.Length as "all".
		List<string> items = new List<string>();
		// The prompt's text comes from popup_msgs, not from code. The nested "select" entry must
		// exist.
		items.Add(PostJSON.thisObject.popup_msgs["select"]["select"]);
		// main_plots_object needs at least asset_name.Length entries; each shed the server names
		// is switched on here and later counted by the "all" branch.
		for (var i = 0; i < PostJSON.thisObject.asset_name.Length; i++) {
			// The option text comes from display_asset_name, but particular_plot_id matches on
			// asset_name by the same position. The two arrays must stay aligned, and
			// display_asset_name needs at least asset_name.Length entries.
			items.Add(PostJSON.thisObject.display_asset_name[i]);
			// If main_plots_object has fewer entries than asset_name, this throws before any
			// option is added.
			main_plots_object[i].SetActive(true);
		}
		// Added after the shed loop, so its option value is always asset_name.Length + 1. For
		// example, with three sheds it is value 4.
		items.Add(PostJSON.thisObject.popup_msgs["all"]["all"]);
		// AddOptions appends, so calling Start's body a second time would duplicate every option.
		PlotList.gameObject.GetComponent<Dropdown>().AddOptions(items);
		// The font is set after AddOptions, on both the caption and the item template, so the
		// closed label and the opened list match.
		PlotList.gameObject.GetComponent<Dropdown>().captionText.font = PostJSON.thisObject.font;
		PlotList.gameObject.GetComponent<Dropdown>().itemText.font = PostJSON.thisObject.font;
	}
	
	public virtual void Update (){}
	
	/// <summary>
	/// Runs on the dropdown holding this component; value 0 (the prompt) matches neither branch and
	/// changes nothing.
	/// </summary>
	public virtual void particular_plot_id()
	{
		// Only the single-shed branch assigns this, and only that branch reads it.
		string plotName = "";
		// Value v in 1..N selects asset_name[v-1]; with three sheds, value 2 is asset_name[1].
		if (gameObject.GetComponent<Dropdown>().value > 0 && gameObject.GetComponent<Dropdown>().value <= PostJSON.thisObject.asset_name.Length) {
			// For example, if value is 1, this is asset_name[0], whatever name the server placed
			// first.
			plotName = PostJSON.thisObject.asset_name[gameObject.GetComponent<Dropdown>().value-1];
			// Matching is by exact shed name, not by dropdown position, so "Shed 3" always uses
			// plotsObject[2] and per-shed index 2 wherever it appears in the list.
			if (PostJSON.thisObject.asset_name[gameObject.GetComponent<Dropdown>().value-1] == "Shed 1") {
				// Each branch passes its own plotNblocks set, matching the shed number in the
				// name, not the dropdown position.
				PlotBlocksHighLit.thisObj.highLit_thePlot_side_blocks(RayCasting_to_Land.thisGameObject.plot1blocks);
				// MapButton receives the shed object itself and its Unity tag. Other code can then
				// act on the current selection.
				MapButton.thisObject.selectedPlot = plotsObject[0].transform.gameObject;
				MapButton.thisObject.plotName = plotsObject[0].transform.gameObject.tag;
				// index selects the per-shed strings; each *_per_shed_str array needs an entry at
				// every index used here.
				index = 0;
				// These are the shed's stored strings, copied as they are with no parsing. The
				// "all" branch, by contrast, parses them to add them up.
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_no_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_cost_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.cost_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_revenue_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.revenue_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_income_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.income_per_shed_str[index];
				
				 
		        // The literal "empty" in CropPlan_Id picks the plain-image path; any other value
		        // goes to plotStausWithCrop.
		        if (plotsObject[0].transform.gameObject.GetComponent<CropPlanId>().CropPlan_Id == "empty")
		        {
        			// The string passed is "Plot_" plus the shed number, not the dropdown
        			// position.
        			CropManager.thisObject.apply_nrmlImages_to_crp("Plot_1");
	        	}
		        else
		        {
        			CropManager.thisObject.plotStausWithCrop("Plot_1",plotsObject[0]);
		        }
			}
				else if (PostJSON.thisObject.asset_name[gameObject.GetComponent<Dropdown>().value-1] == "Shed 2"){
				// Same steps as the Shed 1 branch, using slot 1 and plot2blocks.
				PlotBlocksHighLit.thisObj.highLit_thePlot_side_blocks(RayCasting_to_Land.thisGameObject.plot2blocks);
				MapButton.thisObject.selectedPlot = plotsObject[1].transform.gameObject;
				MapButton.thisObject.plotName = plotsObject[1].transform.gameObject.tag;
				index = 1;
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_no_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_cost_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.cost_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_revenue_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.revenue_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_income_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.income_per_shed_str[index];
				
				
		        if (plotsObject[1].transform.gameObject.GetComponent<CropPlanId>().CropPlan_Id == "empty")
		        {
        			CropManager.thisObject.apply_nrmlImages_to_crp("Plot_2");
	        	}
		        else
		        {
        			CropManager.thisObject.plotStausWithCrop("Plot_2",plotsObject[1]);
		        }

			}
				else if (PostJSON.thisObject.asset_name[gameObject.GetComponent<Dropdown>().value-1] == "Shed 3"){
				
				// Same steps as the Shed 1 branch, using slot 2 and plot3blocks.
				PlotBlocksHighLit.thisObj.highLit_thePlot_side_blocks(RayCasting_to_Land.thisGameObject.plot3blocks);
				MapButton.thisObject.selectedPlot = plotsObject[2].transform.gameObject;
				MapButton.thisObject.plotName = plotsObject[2].transform.gameObject.tag;
				index = 2;
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_no_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_cost_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.cost_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_revenue_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.revenue_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_income_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.income_per_shed_str[index];
				
				
		        if (plotsObject[2].transform.gameObject.GetComponent<CropPlanId>().CropPlan_Id == "empty")
		        {
        			CropManager.thisObject.apply_nrmlImages_to_crp("Plot_3");
	        	}
		        else
		        {
        			CropManager.thisObject.plotStausWithCrop("Plot_3",plotsObject[2]);
		        }
			}
				else if (PostJSON.thisObject.asset_name[gameObject.GetComponent<Dropdown>().value-1] == "Shed 4"){
				
				// Same steps again, using slot 3 and plot4blocks.
				PlotBlocksHighLit.thisObj.highLit_thePlot_side_blocks(RayCasting_to_Land.thisGameObject.plot4blocks) ;
				MapButton.thisObject.selectedPlot = plotsObject[3].transform.gameObject;
				MapButton.thisObject.plotName = plotsObject[3].transform.gameObject.tag;
				index = 3;
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_no_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_cost_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.cost_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_revenue_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.revenue_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_income_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.income_per_shed_str[index];
				
		        if (plotsObject[3].transform.gameObject.GetComponent<CropPlanId>().CropPlan_Id == "empty")
		        {
        			CropManager.thisObject.apply_nrmlImages_to_crp("Plot_4");
	        	}
		        else
		        {
        			CropManager.thisObject.plotStausWithCrop("Plot_4",plotsObject[3]);
		        }
			}
				else if (PostJSON.thisObject.asset_name[gameObject.GetComponent<Dropdown>().value-1] == "Shed 5"){
				
				// Slot 4 and plot5blocks. This branch still passes "Plot_5" below, even though
				// CropManager's switches list only Plot_1 to Plot_4.
				PlotBlocksHighLit.thisObj.highLit_thePlot_side_blocks(RayCasting_to_Land.thisGameObject.plot5blocks) ;
				MapButton.thisObject.selectedPlot = plotsObject[4].transform.gameObject;
				MapButton.thisObject.plotName = plotsObject[4].transform.gameObject.tag;
				index = 4;
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_no_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_cost_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.cost_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_revenue_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.revenue_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_income_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.income_per_shed_str[index];
				
		        if (plotsObject[4].transform.gameObject.GetComponent<CropPlanId>().CropPlan_Id == "empty")
		        {
        			CropManager.thisObject.apply_nrmlImages_to_crp("Plot_5");
	        	}
		        else
		        {
        			CropManager.thisObject.plotStausWithCrop("Plot_5",plotsObject[4]);
		        }
				}
				else if (PostJSON.thisObject.asset_name[gameObject.GetComponent<Dropdown>().value-1] == "Shed 6"){
				
				// Slot 5 and plot6blocks. The four text assignments below are independent of each
				// other, so writing cost before the pig count changes nothing.
				PlotBlocksHighLit.thisObj.highLit_thePlot_side_blocks(RayCasting_to_Land.thisGameObject.plot6blocks) ;
				MapButton.thisObject.selectedPlot = plotsObject[5].transform.gameObject;
				MapButton.thisObject.plotName = plotsObject[5].transform.gameObject.tag;
				index = 5;
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_cost_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.cost_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_revenue_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.revenue_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_no_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_income_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.income_per_shed_str[index];
				
		        if (plotsObject[5].transform.gameObject.GetComponent<CropPlanId>().CropPlan_Id == "empty")
		        {
        			CropManager.thisObject.apply_nrmlImages_to_crp("Plot_6");
	        	}
		        else
		        {
        			CropManager.thisObject.plotStausWithCrop("Plot_6",plotsObject[5]);
		        }
				}
				else if (PostJSON.thisObject.asset_name[gameObject.GetComponent<Dropdown>().value-1] == "Shed 7"){
				
				// Slot 6 and plot7blocks, with the same steps as the other branches.
				PlotBlocksHighLit.thisObj.highLit_thePlot_side_blocks(RayCasting_to_Land.thisGameObject.plot7blocks) ;
				MapButton.thisObject.selectedPlot = plotsObject[6].transform.gameObject;
				MapButton.thisObject.plotName = plotsObject[6].transform.gameObject.tag;
				index = 6;
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_no_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_cost_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.cost_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_revenue_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.revenue_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_income_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.income_per_shed_str[index];
				
		        if (plotsObject[6].transform.gameObject.GetComponent<CropPlanId>().CropPlan_Id == "empty")
		        {
        			CropManager.thisObject.apply_nrmlImages_to_crp("Plot_7");
	        	}
		        else
		        {
        			CropManager.thisObject.plotStausWithCrop("Plot_7",plotsObject[6]);
		        }
				}
				else if (PostJSON.thisObject.asset_name[gameObject.GetComponent<Dropdown>().value-1] == "Shed 8"){
				
				// Slot 7 and plot8blocks. This is the highest slot, so plotsObject and each
				// per-shed array need at least eight entries if "Shed 8" can appear.
				PlotBlocksHighLit.thisObj.highLit_thePlot_side_blocks(RayCasting_to_Land.thisGameObject.plot8blocks) ;
				MapButton.thisObject.selectedPlot = plotsObject[7].transform.gameObject;
				MapButton.thisObject.plotName = plotsObject[7].transform.gameObject.tag;
				index = 7;
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_no_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_cost_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.cost_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_revenue_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.revenue_per_shed_str[index];
				IntilizationOfGameObjecttoJson.thiobject.pi_plan_income_pigs_text.text = IntilizationOfGameObjecttoJson.thiobject.income_per_shed_str[index];
				
		        if (plotsObject[7].transform.gameObject.GetComponent<CropPlanId>().CropPlan_Id == "empty")
		        {
        			CropManager.thisObject.apply_nrmlImages_to_crp("Plot_8");
	        	}
		        else
		        {
        			CropManager.thisObject.plotStausWithCrop("Plot_8",plotsObject[7]);
		        }
			}
			// Runs after any of the eight branches, or after none. It publishes index so other
			// code sees the last selected slot.
			IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_indx = index;
			// Converts the shed name into the land key by text replacement. For example, "Shed 3"
			// becomes "Plot 3", with the space kept.
			RayCasting_to_Land.thisGameObject.Land_info_withStars(plotName.Replace("Shed", "Plot"));
					
				} else if (gameObject.GetComponent<Dropdown>().value > PostJSON.thisObject.asset_name.Length) {
					// Counts the sheds switched on in Start; that count sizes the Land arrays
					// below.
					var notEmptydata = 0;
					// Uses activeSelf, which reflects only the object's own flag, not whether its
					// parents are active.
					for (var i = 0; i < main_plots_object.Length; i ++) {
						if (main_plots_object[i].activeSelf == true) {
							notEmptydata++;
						}
					}
					// Each time "all" is picked, a new array replaces the old one. Earlier Land
					// entries are dropped, and every slot starts as null.
					PostJSON.thisObject.Land_id = new string[notEmptydata];
					PostJSON.thisObject.Land_crp_id =  new string[notEmptydata];
					// Indexes Land_id by plotsObject position j, so only the first notEmptydata
					// positions (the active sheds) are read.
					for (var j = 0; j < notEmptydata; j ++) {
						// "-1" in Mapped_crp_ID marks a shed with nothing mapped; those slots stay
						// null.
						if (plotsObject[j].transform.gameObject.GetComponent<CropPlanId>().Mapped_crp_ID != "-1") {
							// Copies the server asset ID at the same position j. Plot_asset_id
							// therefore needs at least notEmptydata entries.
							PostJSON.thisObject.Land_id[j] =  PostJSON.thisObject.Plot_asset_id[j];
							// The test above reads plotsObject[j], but the stored ID comes from
							// the Plots array on IntilizationOfGameObjecttoJson at the same
							// position.
							PostJSON.thisObject.Land_crp_id[j] =  IntilizationOfGameObjecttoJson.thiobject.Plots[j].GetComponent<CropPlanId>().Mapped_crp_ID;
						}
					}
					// The totals start at zero. If every pig-count entry is null, all four texts
					// show "0".
					var EnterProductionCost = 0;
					var Enter_Selling_Price = 0;
					var Generated_no_of_pigs = 0;
					var Generated_Income_pigs = 0;
					
					// Null entries are skipped, but non-null ones go through int.Parse, which
					// throws on non-numeric text; all four arrays must be at least as long as
					// no_of_pig_per_shed_str.
					for (var k = 0; k < IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_str.Length; k++) {
						// Only the pig-count string is checked for null. If it is set, the other
						// three strings at k must parse too, or the loop stops with an exception
						// and the texts are not updated.
						if (IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_str[k] != null) {
							// Totals across sheds, e.g. pig counts "10" and "15" show 25.
							Generated_no_of_pigs +=  int.Parse(IntilizationOfGameObjecttoJson.thiobject.no_of_pig_per_shed_str[k]);
							// This total is added up separately from the pig count. For example,
							// costs "200" and "350" give 550.
							EnterProductionCost +=  int.Parse(IntilizationOfGameObjecttoJson.thiobject.cost_per_shed_str[k]);
							Enter_Selling_Price +=  int.Parse(IntilizationOfGameObjecttoJson.thiobject.revenue_per_shed_str[k]);
							Generated_Income_pigs +=  int.Parse(IntilizationOfGameObjecttoJson.thiobject.income_per_shed_str[k]);
						} 
					}
					// These plain integer strings replace whatever the last single-shed selection
					// had shown.
					IntilizationOfGameObjecttoJson.thiobject.pi_plan_no_pigs_text.text = Generated_no_of_pigs.ToString();
					IntilizationOfGameObjecttoJson.thiobject.pi_plan_cost_pigs_text.text = EnterProductionCost.ToString();
					IntilizationOfGameObjecttoJson.thiobject.pi_plan_revenue_pigs_text.text = Enter_Selling_Price.ToString();
					IntilizationOfGameObjecttoJson.thiobject.pi_plan_income_pigs_text.text = Generated_Income_pigs.ToString();
				}}
	
	public virtual void Main(){}
}
