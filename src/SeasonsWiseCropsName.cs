/*
 * Holds the crop names for three seasons, with a matching array of harvesting times for each
 * season; all are static, and the Start and Update methods do nothing.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SeasonsWiseCropsName : MonoBehaviour
{
	[NonSerialized]
	public static string[] kahrifseason_cropsNames= new string[]{"Paddy","Bajra","Jowar","Cotton","Soyabean","Sugarcane","Turmeric","Maize","Moong","Groundnut","Redchili","Ragi","Jute","Onion"};
	[NonSerialized]
	public static string[] rabiseason_cropsName= new string[]{"Wheat","Barley","Sesamum","Musterd","Peas","Nigerseed","Sunflower","Urad","Gram","Lentil","Safflower","Onion","Potato"};
	[NonSerialized]
	public static string[] zaidseason_cropsName= new string[]{"Paddy","Maize","Muskmelon","Watermelon","Bittergaurd","Pumpkin","Ladifinger","Onion"};
	[NonSerialized]
	public static int[] kahrifseason_cropsHarvestingTime= new int[]{4,4,4,6,5,8,3,3,3,4,3,4,6,4};
	[NonSerialized]
	public static int[] Rabiseason_cropsHarvestingTime= new int[]{5,5,5,3,3,3,4,4,4,4,4,4,3};
	[NonSerialized]
	public static int[] zaidseason_cropsHarvestingTime= new int[]{4,3,3,3,3,3,3,4};
    public virtual void Start()
    {
        
    }

    public virtual void Update()
    {
        
    }
}
