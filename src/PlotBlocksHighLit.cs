/*
 * Exposes its instance as thisObj and holds a landSelected flag, which highLit_thePlot_side_blocks
 * sets to true after calling deactivatelineFromAllPlots.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlotBlocksHighLit : MonoBehaviour
{
    public  GameObject[]    plotsideBlock;
    public  bool            landSelected;
   
    public static PlotBlocksHighLit thisObj;

    private void Awake()
    {
        thisObj = this;
    }

    void Start()
    {
        
    }

    void Update()
    {
       
    }

    public void highLit_thePlot_side_blocks(GameObject[]   Plot_side_blocks)
    {
        deactivatelineFromAllPlots();
        landSelected = true;
    }

    public void deactivatelineFromAllPlots()
    {
    }
}
