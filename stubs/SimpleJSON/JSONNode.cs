// Small replacement for the missing part of the third-party SimpleJSON library, written from the
// game's calls (Newpostjson.datadownload_helper / onlinesync_helper, PostJSON data_download) and
// from what src/SimpleJSON/JSONClass.cs overrides and uses. Only those members exist.
// This file: the JSONNode base class with its parser, and JSONLazyCreator.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
    /// <summary>
    /// Base of every node. The defaults describe a node with no children and no text: reads give
    /// null or 0, removals find nothing, and adding or writing children is not supported.
    /// JSONClass, JSONArray and JSONData override what applies to them.
    /// </summary>
    public abstract class JSONNode
    {
        public virtual JSONNode this[string aKey]
        {
            get { return null; }
            set { throw new NotSupportedException(GetType().Name + " has no named children"); }
        }

        public virtual JSONNode this[int aIndex]
        {
            get { return null; }
            set { throw new NotSupportedException(GetType().Name + " has no indexed children"); }
        }

        public virtual int Count
        {
            get { return 0; }
        }

        /// <summary>The text of a value node; null for objects, arrays and missing keys.</summary>
        public virtual string Value
        {
            get { return null; }
        }

        public virtual void Add(string aKey, JSONNode aItem)
        {
            throw new NotSupportedException(GetType().Name + " cannot hold children");
        }

        public void Add(JSONNode aItem)
        {
            Add(null, aItem);
        }

        public virtual JSONNode Remove(string aKey) { return null; }
        public virtual JSONNode Remove(int aIndex) { return null; }
        public virtual JSONNode Remove(JSONNode aNode) { return null; }

        public virtual IEnumerable<JSONNode> Children
        {
            get { yield break; }
        }

        public virtual string ToString(string aPrefix)
        {
            return ToString();
        }

        public virtual string ToJSON(int prefix)
        {
            return ToString();
        }

        public virtual void Serialize(System.IO.BinaryWriter aWriter)
        {
            throw new NotSupportedException(GetType().Name + " has no serialized form");
        }

        /// <summary>Escapes text for use inside a JSON string literal (without the quotes).</summary>
        public static string Escape(string aText)
        {
            if (aText == null)
                return "";
            StringBuilder sb = new StringBuilder(aText.Length + 8);
            foreach (char c in aText)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < 0x20)
                            sb.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
                        else
                            sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Parses JSON text: objects become JSONClass, arrays JSONArray, and strings, numbers,
        /// true, false and null become JSONData whose Value is the string, or the literal's text.
        /// Malformed text throws FormatException.
        /// </summary>
        public static JSONNode Parse(string aJSON)
        {
            if (aJSON == null)
                throw new ArgumentNullException("aJSON");
            Parser p = new Parser(aJSON);
            if (p.pos < aJSON.Length && aJSON[p.pos] == '\uFEFF')
                p.pos++;
            JSONNode result = p.ReadValue();
            p.SkipWhitespace();
            if (p.pos != aJSON.Length)
                throw p.Error("unexpected text after the JSON value");
            return result;
        }

        // Missing keys come back as a JSONLazyCreator, so "== null" is true for it as well as for a
        // real null. Anything else compares by reference.
        public static bool operator ==(JSONNode a, object b)
        {
            if (b == null)
                return IsNullLike(a);
            if ((object)a == null)
                return IsNullLike(b as JSONNode);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(JSONNode a, object b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return this == obj;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        private static bool IsNullLike(JSONNode n)
        {
            return (object)n == null || n is JSONLazyCreator;
        }

        public static implicit operator string(JSONNode d)
        {
            return (object)d == null ? null : d.Value;
        }

        public static implicit operator JSONNode(string s)
        {
            return s == null ? null : new JSONData(s);
        }

        private sealed class Parser
        {
            private readonly string s;
            public int pos;

            public Parser(string text)
            {
                s = text;
            }

            public FormatException Error(string what)
            {
                return new FormatException("JSON parse error at position " + pos + ": " + what);
            }

            public void SkipWhitespace()
            {
                while (pos < s.Length && (s[pos] == ' ' || s[pos] == '\t' || s[pos] == '\n' || s[pos] == '\r'))
                    pos++;
            }

            public JSONNode ReadValue()
            {
                SkipWhitespace();
                if (pos >= s.Length)
                    throw Error("unexpected end of text");
                char c = s[pos];
                if (c == '{') return ReadObject();
                if (c == '[') return ReadArray();
                if (c == '"') return new JSONData(ReadString());
                if (c == '-' || (c >= '0' && c <= '9')) return new JSONData(ReadNumber());
                if (TryWord("true")) return new JSONData("true");
                if (TryWord("false")) return new JSONData("false");
                if (TryWord("null")) return new JSONData("null");
                throw Error("unexpected character '" + c + "'");
            }

            private bool TryWord(string w)
            {
                if (string.CompareOrdinal(s, pos, w, 0, w.Length) != 0)
                    return false;
                pos += w.Length;
                return true;
            }

            private JSONClass ReadObject()
            {
                JSONClass obj = new JSONClass();
                pos++; // '{'
                SkipWhitespace();
                if (pos < s.Length && s[pos] == '}')
                {
                    pos++;
                    return obj;
                }
                while (true)
                {
                    SkipWhitespace();
                    if (pos >= s.Length || s[pos] != '"')
                        throw Error("expected a quoted key");
                    string key = ReadString();
                    SkipWhitespace();
                    if (pos >= s.Length || s[pos] != ':')
                        throw Error("expected ':'");
                    pos++;
                    // The indexer, not Add: Add would file an empty key under a GUID. A repeated
                    // key keeps its last value.
                    obj[key] = ReadValue();
                    SkipWhitespace();
                    if (pos >= s.Length)
                        throw Error("unterminated object");
                    if (s[pos] == ',') { pos++; continue; }
                    if (s[pos] == '}') { pos++; return obj; }
                    throw Error("expected ',' or '}'");
                }
            }

            private JSONArray ReadArray()
            {
                JSONArray arr = new JSONArray();
                pos++; // '['
                SkipWhitespace();
                if (pos < s.Length && s[pos] == ']')
                {
                    pos++;
                    return arr;
                }
                while (true)
                {
                    arr.Add(ReadValue());
                    SkipWhitespace();
                    if (pos >= s.Length)
                        throw Error("unterminated array");
                    if (s[pos] == ',') { pos++; continue; }
                    if (s[pos] == ']') { pos++; return arr; }
                    throw Error("expected ',' or ']'");
                }
            }

            private string ReadString()
            {
                pos++; // opening quote
                StringBuilder sb = new StringBuilder();
                while (true)
                {
                    if (pos >= s.Length)
                        throw Error("unterminated string");
                    char c = s[pos++];
                    if (c == '"')
                        return sb.ToString();
                    if (c < 0x20)
                        throw Error("control character in string");
                    if (c != '\\')
                    {
                        sb.Append(c);
                        continue;
                    }
                    if (pos >= s.Length)
                        throw Error("unterminated escape");
                    char e = s[pos++];
                    switch (e)
                    {
                        case '"': sb.Append('"'); break;
                        case '\\': sb.Append('\\'); break;
                        case '/': sb.Append('/'); break;
                        case 'b': sb.Append('\b'); break;
                        case 'f': sb.Append('\f'); break;
                        case 'n': sb.Append('\n'); break;
                        case 'r': sb.Append('\r'); break;
                        case 't': sb.Append('\t'); break;
                        case 'u':
                            int code;
                            if (pos + 4 > s.Length ||
                                !int.TryParse(s.Substring(pos, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code))
                                throw Error("bad \\u escape");
                            sb.Append((char)code);
                            pos += 4;
                            break;
                        default:
                            throw Error("bad escape '\\" + e + "'");
                    }
                }
            }

            // JSON number grammar: -?(0|[1-9][0-9]*)(.[0-9]+)?([eE][+-]?[0-9]+)? ; returns its text.
            private string ReadNumber()
            {
                int start = pos;
                if (s[pos] == '-') pos++;
                if (pos < s.Length && s[pos] == '0')
                    pos++;
                else if (!Digits())
                    throw Error("bad number");
                if (pos < s.Length && s[pos] == '.')
                {
                    pos++;
                    if (!Digits()) throw Error("bad number");
                }
                if (pos < s.Length && (s[pos] == 'e' || s[pos] == 'E'))
                {
                    pos++;
                    if (pos < s.Length && (s[pos] == '+' || s[pos] == '-')) pos++;
                    if (!Digits()) throw Error("bad number");
                }
                return s.Substring(start, pos - start);
            }

            private bool Digits()
            {
                int start = pos;
                while (pos < s.Length && s[pos] >= '0' && s[pos] <= '9')
                    pos++;
                return pos > start;
            }
        }
    }

    /// <summary>
    /// What JSONClass returns for a key it does not hold: an empty stand-in with Count 0, a null
    /// Value (so it casts to a null string) and "== null" true. Reading further through it gives
    /// more such stand-ins. It never adds the key to the object it came from (the game only reads),
    /// so the owner and key it is given are not kept.
    /// </summary>
    public class JSONLazyCreator : JSONNode
    {
        public JSONLazyCreator(JSONNode aNode, string aKey)
        {
        }

        public override JSONNode this[string aKey]
        {
            get { return new JSONLazyCreator(this, aKey); }
        }

        public override JSONNode this[int aIndex]
        {
            get { return new JSONLazyCreator(this, null); }
        }

        public override string ToString()
        {
            return "null";
        }
    }
}
