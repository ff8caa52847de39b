/*
 * Holds a JSON object as a map from key to child node, reachable by key or by position, and turns
 * it back into compact text, prefix-indented text, JSON-formatted text or a binary stream. Reading
 * a missing key gives a JSONLazyCreator bound to this object and that key rather than null.
 * Positional access walks the dictionary's enumeration with ElementAt, so it costs time linear in
 * the entry count. The static JSON class only forwards parsing to JSONNode.Parse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace SimpleJSON {
    public class JSONClass : JSONNode, IEnumerable {

        private Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();
        public JSONClass() {

        }

        public override JSONNode this[string aKey]
        {
            get
            {
                // A missing key returns a new JSONLazyCreator given this object and the key, never
                // null, so a chained lookup such as node["a"]["b"] can be written without null
                // checks.
                if (m_Dict.ContainsKey(aKey))
                    return m_Dict[aKey];
                else
                    return new JSONLazyCreator(this, aKey);
            }
            set
            {
                // The setter adds a new key or replaces the value under an existing one.
                if (m_Dict.ContainsKey(aKey))
                    m_Dict[aKey] = value;
                else
                    m_Dict.Add(aKey, value);
            }
        }

        public override JSONNode this[int aIndex]
        {
            get
            {
                // Unlike the string indexer, an out-of-range position returns null.
                if (aIndex < 0 || aIndex >= m_Dict.Count)
                    return null;
                return m_Dict.ElementAt(aIndex).Value;
            }
            set
            {
                if (aIndex < 0 || aIndex >= m_Dict.Count)
                    return;
                // The position is mapped to a key through enumeration order; the key stays and
                // only its value is replaced. An out-of-range set is ignored.
                string key = m_Dict.ElementAt(aIndex).Key;
                m_Dict[key] = value;
            }
        }

        public override int Count
        {
            get { return m_Dict.Count; }
        }

        public override void Add(string aKey, JSONNode aItem)
        {
            // A null or empty key is stored under a fresh GUID string, so keyless items never
            // collide; a repeated non-empty key overwrites its value.
            if (!string.IsNullOrEmpty(aKey))
            {
                if (m_Dict.ContainsKey(aKey))
                    m_Dict[aKey] = aItem;
                else
                    m_Dict.Add(aKey, aItem);
            }
            else
                m_Dict.Add(Guid.NewGuid().ToString(), aItem);
        }

        public override JSONNode Remove(string aKey)
        {
            // Returns the removed node, or null when the key is absent.
            if (!m_Dict.ContainsKey(aKey))
                return null;
            JSONNode tmp = m_Dict[aKey];
            m_Dict.Remove(aKey);
            return tmp;
        }

        public override JSONNode Remove(int aIndex)
        {
            if (aIndex < 0 || aIndex >= m_Dict.Count)
                return null;
            var item = m_Dict.ElementAt(aIndex);
            m_Dict.Remove(item.Key);
            return item.Value;
        }

        public override JSONNode Remove(JSONNode aNode)
        {
            try
            {
                // Matches values with the == operator; First throws when nothing matches, which
                // the catch turns into null. Only the first matching entry is removed.
                var item = m_Dict.Where(k => k.Value == aNode).First();
                m_Dict.Remove(item.Key);
                return aNode;
            }
            catch
            {
                return null;
            }
        }

        public override IEnumerable<JSONNode> Children
        {
            get
            {
                foreach (KeyValuePair<string, JSONNode> N in m_Dict)
                    yield return N.Value;
            }
        }

        /// <summary>
        /// Yields whole key/value pairs, whereas Children yields only the values.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            foreach (KeyValuePair<string, JSONNode> N in m_Dict)
                yield return N;
        }



        public override string ToString()
        {
            string tmp = "{";
            foreach (KeyValuePair<string, JSONNode> K in m_Dict)
            {
                // The text starts as "{" (length 1), and after the first pair it is at least 4
                // long, so the separator goes before the second and later pairs only.
                if (tmp.Length > 2)
                    tmp += ", ";
                tmp += "\"" + JSONNode.Escape(K.Key) + "\":" + K.Value.ToString();
            }
            tmp += "}";
            return tmp;
        }

        public override string ToString(string aPrefix)
        {
            string tmp = "{ ";
            foreach (KeyValuePair<string, JSONNode> K in m_Dict)
            {
                // Same rule with "{ " (length 2) as the start, hence the threshold of 3.
                if (tmp.Length > 3)
                    tmp += ", ";
                tmp += "\n" + aPrefix + "   ";
                tmp += "\"" + JSONNode.Escape(K.Key) + "\" : " + K.Value.ToString(aPrefix + "   ");
            }
            tmp += "\n" + aPrefix + "}";
            return tmp;
        }

        public override string ToJSON(int prefix)
        {
            // Indents (prefix + 1) * 2 spaces: prefix 0 gives 2, and a nested child called with
            // prefix 1 gives 4. The closing brace uses the same indent as the entries.
            string s = new string(' ', (prefix + 1) * 2);
            string result = "{ ";


            foreach (KeyValuePair<string, JSONNode> kv in m_Dict)
            {
                if (result.Length > 3)
                {
                    result += ", ";
                }
                result += "\n" + s;
                result += string.Format("\"{0}\": {1}", JSONNode.Escape(kv.Key), kv.Value.ToJSON(prefix + 1));
            }
            result += "\n" + s + "}";

            return result;
        }


        public override void Serialize(System.IO.BinaryWriter aWriter)
        {
            // Layout: one type byte, a 4-byte entry count, then for each key its length-prefixed
            // string followed by the child's own serialized form.
            aWriter.Write((byte)JSONData.Type.Class);
            aWriter.Write(m_Dict.Count);
            foreach (string K in m_Dict.Keys)
            {
                aWriter.Write(K);
                m_Dict[K].Serialize(aWriter);
            }
        }
    }
    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            return JSONNode.Parse(aJSON);
        }
    }
}
