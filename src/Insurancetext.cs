/*
 * Holds fixed explanatory texts about farm risks and crop insurance and shows one of them in an
 * input field when a button is pressed. button_click reads the number after the first underscore
 * in the pressed button's name and passes it to info. info returns the matching text, and that
 * text replaces the field's contents. Each button therefore selects its text purely through its
 * name.
 */
using UnityEngine;
using UnityEngine.UI;

public class Insurancetext : MonoBehaviour
{
    /// <summary>
    /// The object assigned here must carry an InputField, because button_click writes the text
    /// through that component.
    /// </summary>
    public GameObject info_text;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The array is rebuilt on every call, so nothing is cached between clicks. Valid indices run
    /// from 1 to 20. Index 0 returns null because that slot is never filled, and any index outside
    /// 0–20 throws IndexOutOfRangeException.
    /// </summary>
    public string info(int index)
    {
        // There are 21 slots so that button numbers 1 to 20 index the array directly, with no
        // offset.
        string[] strings = new string[21];
        strings[1] = "Farmers face three types of Risks. A) Climate risks which arise out of climate extremities – drought, flood, hailstorm, cyclone; B) Pest risks which arise out of Pest attacks, C) Post Harvest losses which are non-preventive";
        strings[2] = "The risks have a direct bearing on a) agricultural yields and b) agricultural income. Drought reduces production levels. Flood, hailstorm and Cyclone destroy the crops. A Pest attack destroys the crops.";
        strings[3] = "Crop risks has unintended consequences, if it continues over a period. Farmer indebtedness increases. Farmers are forced to sell assets. Children are withdrawn from schools. Suicides take place. Migration increases. ";
        strings[4] = "Absence of risk management has a direct bearing on agricultural income. Income levels fall. Losses widen. Farmers risk taking ability reduces, preventing adoption of good agricultural practices. This has a long term bearing on agricultural income.";
        strings[5] = "Farmer does not adopt good agricultural practices due to risks involved in agriculture. Good agricultural practices come with costs. In absence of mechanisms for risk coverage, farmer does not undertake risks associated with good practices.";
        strings[6] = "Good agricultural practices is related to soil and water management, nutrient and pest management, fertilizer application, irrigation, weeding, harvesting, waste management, crop protection, post harvest management.";
        strings[7] = "Crop Insurance reduces the risks associated with climate and pest risks, which have a bearing on agriculture income. The risk associated with loss in yield and consequently revenue loss gets covered under the crop insurance.";
        strings[8] = "Agriculture based insurance for risk coverage may be of two types. A) Weather based insurance; b) Risk based insurance. Government launched Pradhan Mantri Fasal Bima Yojana (PMSBY) in 2016.";
        strings[9] = "PMFBY aims at providing insurance coverage arising out of failure of crop due to natural calamities, pests and diseases. It aims at farmer retention in farming through stabilizing their income. It encourages farmers to adopt modern agricultural practices and ensures free flow of credit to agricultural sector. ";
        strings[10] = "The scheme is implemented by Department of Agriculture and the state with financial institutions like Commercial Banks, Cooperative Banks, RRBs etc. The implementing insurance companies include Agriculture Insurance Company of India, ICICI Lombard, HDFC-ERGO, IFFCO-Tokio, Cholamandalam MS, Bajaj Allianz, Reliance General, Furture Generali, and TATA-AIG.";
        strings[11] = "Farmers are covered under ‘Area Approach basis’. Farmers falling in a notified area face similar risks, incur identical cost of production per hectare, earn comparable farm income and incur similar crop loss. They have similar risk profile for a notified crop. Assessment of losses shall be based on affected insured land. ";
        strings[12] = "Crops and area to be covered shall be based on list of ‘notified crops’ and ‘notified area’. Only those crops which are notified falling under the notified area shall be under insurance coverage. ";
        strings[13] = "Farmers to be covered shall include those for whom it is compulsory (crop loan holders, KCC holders) and Voluntary (Non-crop, non-KCC holders) ";
        strings[14] = "Risks to be covered shall include yield losses arising due to natural calamities, prevented sowing (on notified area basis), post harvest losses (individual farm basis) and localized calamities (local farm basis).  Risks to be excluded shall include war, nuclear risks, riots, malicious damage, theft, act of enemy, grazed by animals and other preventable risks";
        strings[15] = "Sum insured shall be equivalent to scale of finance as fixed for the crop. Between value of threshold yield and scale, the one with higher value shall be the insured amount. Threshold yield would be multiplied with minimum support price (MSP) for the crop for the year to arrive at sum insured. ";
        strings[16] = "Insurance charges payable by the farmer shall be 2% of sum insured for food and oilseed crops in kharif season and 1.5% during rabi season. Insurance charges for horticulture / commercial crops shall be 5% of sum insured. There shall be a normal premium subsidy fixed by the state.";
        strings[17] = "The threshold yield shall be the benchmark at which insurance protection shall be given. The threshold yield shall be the average yield of seven years excluding two years of calamity. Three levels of indemnity shall be fixed at 70%, 80% and 90%. ";
        strings[18] = "In case of a loss, the farmers falling under the insurance unit shall be provided protection. Claim payout shall be calculated as per (shortfall in yield / threshold yield) * sum insured.";
        strings[19] = "The claim amount shall be released to individual nodal banks. The banks shall credit to accounts of individual farmers. The claim amount shall be released to individual accounts. ";
        strings[20] = "PMFBY reduces income losses to farmers. It stabilizes income. Farmers end up taking greater risks and adopt good agricultural practices. Income increases.";

        // The index is used unchecked, so a range error surfaces here as an exception rather than
        // as an empty text.
        return strings[index];
    }

    public void button_click(Button this_button)
    {
        string heading = this_button.name;

        // Take a button named "info_7" as an example: the split gives ["info", "7"], so index 7
        // selects the text about crop insurance covering climate and pest risks. Only the second
        // segment is read, so "info_7_b" also yields 7.
        string[] extract = heading.Split('_');
        // A name with no underscore makes extract[1] throw IndexOutOfRangeException. A non-numeric
        // second segment makes int.Parse throw FormatException.
        int index = int.Parse(extract[1]);
        // This assignment replaces whatever the field held before, so only one text is shown at a
        // time.
        info_text.GetComponent<InputField>().text = info(index);
    }

}
