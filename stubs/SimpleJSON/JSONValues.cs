// Small replacement for the missing part of the third-party SimpleJSON library, written from the
// game's calls (Newpostjson.datadownload_helper / onlinesync_helper, PostJSON data_download) and
// from what src/SimpleJSON/JSONClass.cs overrides and uses. Only those members exist.
// This file: JSONArray (a JSON array) and JSONData (a string, number, true, false or null).
using System.Collections.Generic;

namespace SimpleJSON
{
    /// <summary>A JSON array, read by position: ["data"][i].</summary>
    public class JSONArray : JSONNode
    {
        private List<JSONNode> m_List = new List<JSONNode>();

        public override JSONNode this[int aIndex]
        {
            // Same rule as JSONClass: an out-of-range read is null.
            get
            {
                if (aIndex < 0 || aIndex >= m_List.Count)
                    return null;
                return m_List[aIndex];
            }
        }

        public override int Count
        {
            get { return m_List.Count; }
        }

        /// <summary>Appends; an array has no keys, so aKey is ignored.</summary>
        public override void Add(string aKey, JSONNode aItem)
        {
            m_List.Add(aItem);
        }
    }

    /// <summary>
    /// A single value. Value is its text: the string itself for a JSON string, or the literal as
    /// written for a number, true, false or null (null reads back as the text "null").
    /// </summary>
    public class JSONData : JSONNode
    {
        /// <summary>Kinds of node; JSONClass writes its own as the type byte in Serialize.</summary>
        public enum Type : byte
        {
            Array = 1,
            Class = 2,
            String = 3,
            Number = 4,
            Boolean = 5,
            Null = 6,
        }

        private readonly string m_Data;

        public JSONData(string aData)
        {
            m_Data = aData;
        }

        public override string Value
        {
            get { return m_Data; }
        }
    }
}
