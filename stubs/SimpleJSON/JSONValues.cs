// Small replacement for the missing part of the third-party SimpleJSON library, written from the
// game's calls (Newpostjson.datadownload_helper / onlinesync_helper, PostJSON data_download) and
// from what 001_cakeslice/src/SimpleJSON/JSONClass.cs overrides and uses. Only those members exist.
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
            // Same rules as JSONClass: an out-of-range read is null, an out-of-range write is ignored.
            get
            {
                if (aIndex < 0 || aIndex >= m_List.Count)
                    return null;
                return m_List[aIndex];
            }
            set
            {
                if (aIndex < 0 || aIndex >= m_List.Count)
                    return;
                m_List[aIndex] = value;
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

        public override JSONNode Remove(int aIndex)
        {
            if (aIndex < 0 || aIndex >= m_List.Count)
                return null;
            JSONNode tmp = m_List[aIndex];
            m_List.RemoveAt(aIndex);
            return tmp;
        }

        public override JSONNode Remove(JSONNode aNode)
        {
            int i = m_List.FindIndex(n => ReferenceEquals(n, aNode));
            if (i < 0)
                return null;
            m_List.RemoveAt(i);
            return aNode;
        }

        public override IEnumerable<JSONNode> Children
        {
            get
            {
                foreach (JSONNode n in m_List)
                    yield return n;
            }
        }

        public override string ToString()
        {
            string tmp = "[";
            for (int i = 0; i < m_List.Count; i++)
            {
                if (i > 0)
                    tmp += ", ";
                tmp += Text(m_List[i]);
            }
            return tmp + "]";
        }

        public override string ToString(string aPrefix)
        {
            string tmp = "[ ";
            for (int i = 0; i < m_List.Count; i++)
            {
                if (i > 0)
                    tmp += ", ";
                tmp += "\n" + aPrefix + "   ";
                tmp += m_List[i] == null ? "null" : m_List[i].ToString(aPrefix + "   ");
            }
            return tmp + "\n" + aPrefix + "]";
        }

        public override string ToJSON(int prefix)
        {
            string s = new string(' ', (prefix + 1) * 2);
            string result = "[ ";
            for (int i = 0; i < m_List.Count; i++)
            {
                if (i > 0)
                    result += ", ";
                result += "\n" + s;
                result += m_List[i] == null ? "null" : m_List[i].ToJSON(prefix + 1);
            }
            return result + "\n" + s + "]";
        }

        /// <summary>Type byte, element count, then each element's own serialized form.</summary>
        public override void Serialize(System.IO.BinaryWriter aWriter)
        {
            aWriter.Write((byte)JSONData.Type.Array);
            aWriter.Write(m_List.Count);
            foreach (JSONNode n in m_List)
                n.Serialize(aWriter);
        }

        private static string Text(JSONNode n)
        {
            return (object)n == null ? "null" : n.ToString();
        }
    }

    /// <summary>
    /// A single value. Value is its text: the string itself for a JSON string, or the literal as
    /// written for a number, true, false or null (null reads back as the text "null").
    /// </summary>
    public class JSONData : JSONNode
    {
        /// <summary>Kinds of node; also the type byte written by Serialize.</summary>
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
        private readonly Type m_Type;

        public JSONData(string aData) : this(aData, Type.String)
        {
        }

        public JSONData(string aData, Type aType)
        {
            m_Data = aData;
            m_Type = aType;
        }

        public override string Value
        {
            get { return m_Data; }
        }

        /// <summary>Strings are quoted and escaped; numbers, true, false and null are written bare.</summary>
        public override string ToString()
        {
            if (m_Type == Type.String)
                return "\"" + Escape(m_Data) + "\"";
            return m_Data;
        }

        /// <summary>Type byte, then the text.</summary>
        public override void Serialize(System.IO.BinaryWriter aWriter)
        {
            aWriter.Write((byte)m_Type);
            aWriter.Write(m_Data ?? "");
        }
    }
}
