/*
 * Looks up one localized label text for a form in the current language from local SQLite tables.
 * It loads the form's active language rows, nests them by category and then short name, and reads
 * one entry's lang_text. EscapeSql doubles quotes in each value spliced into the query strings.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Networking;
using Newtonsoft.Json;


public partial class PostJSON : MonoBehaviour
{
    public string getText(string formName, string lblCategory, string lblShortName)
    {
        string Qry = " select fl.category,fl.short_name fl_short_name,fl.lang_text,fl.font_size,fl.element_height from dp1_forms_languages fl " +
                    "  inner join dp1_forms f on f.iddp1_forms = fl.iddp1_forms and f.short_name = '" + EscapeSql(formName) + "' and fl.iddp1_languages = '" + EscapeSql(thisObject.gbl_lang_id) + "' and fl.is_active = 1 and f.is_active =1";

        string langqry = "select * from dp1_languages where iddp1_languages='" + EscapeSql(thisObject.gbl_lang_id) + "'";
        Dictionary<string, string> hashtbl = SqliteManager.thisObject.getrow(langqry);
        Font txtFont = Resources.Load("Fonts/" + hashtbl["font_name"]) as Font;

        Dictionary<int, Dictionary<string, string>> lang = SqliteManager.thisObject.getallrows(Qry);
        Dictionary<string, Dictionary<string, Dictionary<string, string>>> langhashtbl = new Dictionary<string, Dictionary<string, Dictionary<string, string>>> { };
        if (lang.Count > 0)
        {
            // Rows are read by index from 0 to Count-1, so their keys must run consecutively from
            // zero.
            for (int i = 0; i < lang.Count; i++)
            {
                if (!langhashtbl.ContainsKey(lang[i]["category"]))
                {
                    langhashtbl.Add(lang[i]["category"], new Dictionary<string, Dictionary<string, string>> { });
                }
                if (!langhashtbl[lang[i]["category"]].ContainsKey(lang[i]["fl_short_name"]))
                {
                    langhashtbl[lang[i]["category"]].Add(lang[i]["fl_short_name"], new Dictionary<string, string> { });
                }
                // Add throws if two rows share both category and short name, since the inner keys
                // already exist.
                langhashtbl[lang[i]["category"]][lang[i]["fl_short_name"]].Add("lang_text", lang[i]["lang_text"]);
                langhashtbl[lang[i]["category"]][lang[i]["fl_short_name"]].Add("font_size", lang[i]["font_size"]);
                langhashtbl[lang[i]["category"]][lang[i]["fl_short_name"]].Add("element_height", lang[i]["element_height"]);

            }
        }

        // Throws KeyNotFoundException when the category or short name is absent, including when no
        // rows matched.
        return langhashtbl[lblCategory][lblShortName]["lang_text"];
    
    }

    private static string EscapeSql(string value)
    {
        // For example, O'Brien becomes O''Brien; null stays null.
        return value == null ? null : value.Replace("'", "''");
    }

}
