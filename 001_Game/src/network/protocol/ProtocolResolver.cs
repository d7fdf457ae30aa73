/*
 * Parses protocol definition text line by line into a Group of structs and messages.
 * ParseProtocolString keeps one open block (a struct, or a message with its current req or ret
 * struct) and adds each field line to it through ParseField. Type names and key= references are
 * checked only after the whole text is read, by CheckType over the recorded FieldLines. Every
 * check reports through Error as a FormatException, and the first fault ends parsing.
 */
using System;
using System.Collections.Generic;

namespace network.protocol
{
    /// <summary>
    /// Reads the protocol text into a Group. One statement a line, words split by blanks,
    /// '#' starts a comment:
    ///   struct NAME                      a named struct, its fields follow, then "end"
    ///   message ID NAME                  a message (ID 0..65535), then "req", fields, "ret", fields, "end"
    ///   req / ret                        starts the message's request / reply fields
    ///   FIELD_ID FIELD_NAME TYPE         a field (FIELD_ID 1..31); TYPE is a basic type or a struct name
    ///   FIELD_ID FIELD_NAME TYPE[]       an array
    ///   FIELD_ID FIELD_NAME TYPE[] key=F an array of structs indexed by the value of their field F
    /// A message gets the structs "NAME.req" and "NAME.ret" (empty if not written).
    /// Any malformed line throws a FormatException naming its line number.
    /// </summary>
    public class ProtocolResolver
    {
        /// <summary>
        /// With this cap the largest key is 31 &lt;&lt; 3 | 7 = 255, which still fits in one byte.
        /// </summary>
        private const int MAX_FIELD_ID = 31;    // the key byte is id << 3 | wire type

        /// <summary>
        /// Lookups are case-sensitive, so 'Int32' is not a basic type and must name a struct.
        /// </summary>
        private static readonly HashSet<string> BasicTypes = new HashSet<string>()
        {
            "int8", "uint8", "bool", "int16", "uint16", "int32", "uint32", "int64", "uint64", "float", "double", "string",
        };

        // A field with the line it came from, for the checks after all structs are known.
        private class FieldLine
        {
            public Field Field;
            public int Line;
        }

        /// <summary>
        /// A null content throws from Split; an empty or all-comment text gives an empty Group.
        /// </summary>
        public Group ParseProtocolString(string content)
        {
            Group group = new Group();
            List<FieldLine> fieldLines = new List<FieldLine>();

            Msg msg = null;             // open message
            // While a message is open, null here means neither 'req' nor 'ret' has been seen yet.
            Struct current = null;      // struct that takes the fields
            int openLine = 0;           // line of the open struct or message

            // A '\r' left by CRLF line ends stays at the end of each line and is dropped by the
            // word split below.
            string[] lines = content.Split('\n');
            for (int i = 0; i < lines.Length; ++i)
            {
                int lineNo = i + 1;
                string text = lines[i];
                // Everything from the first '#' on is cut, so a line that holds only a comment
                // ends up empty and is skipped.
                int hash = text.IndexOf('#');
                if (hash >= 0)
                {
                    text = text.Substring(0, hash);
                }
                string[] words = text.Split(new char[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }

                // Keywords are case-sensitive; any other first word is taken as the start of a
                // field line.
                switch (words[0])
                {
                    case "struct":
                    {
                        // Blocks don't nest: a new struct or message needs the previous one closed
                        // by 'end'.
                        CheckClosed(msg != null || current != null, openLine, lineNo);
                        CheckCount(words, 2, lineNo, "struct NAME");
                        string name = CheckName(words[1], lineNo);
                        // Struct and message names are kept in separate maps, so a struct and a
                        // message may share a name.
                        if (group.Structs.ContainsKey(name))
                        {
                            throw Error(lineNo, "struct '" + name + "' defined twice");
                        }
                        current = NewStruct(name);
                        group.Structs[name] = current;
                        openLine = lineNo;
                        break;
                    }
                    case "message":
                    {
                        CheckClosed(msg != null || current != null, openLine, lineNo);
                        CheckCount(words, 3, lineNo, "message ID NAME");
                        ushort id;
                        // TryParse rejects anything outside 0..65535, for example '70000' or '-1'.
                        if (!ushort.TryParse(words[1], out id))
                        {
                            throw Error(lineNo, "message id '" + words[1] + "' is not a number 0..65535");
                        }
                        string name = CheckName(words[2], lineNo);
                        // Id and name are checked separately: 'message 5 A' followed by 'message 5
                        // B' fails on the id.
                        if (group.IdMsgs.ContainsKey(id))
                        {
                            throw Error(lineNo, "message id " + id + " used twice");
                        }
                        if (group.NameMsgs.ContainsKey(name))
                        {
                            throw Error(lineNo, "message '" + name + "' defined twice");
                        }
                        msg = new Msg();
                        msg.Id = id;
                        msg.Name = name;
                        group.IdMsgs[id] = msg;
                        group.NameMsgs[name] = msg;
                        // Both structs are created now, so a message with no 'req' or 'ret'
                        // section still has them, empty.
                        group.Structs[name + ".req"] = NewStruct(name + ".req");
                        group.Structs[name + ".ret"] = NewStruct(name + ".ret");
                        openLine = lineNo;
                        break;
                    }
                    case "req":
                    case "ret":
                    {
                        if (msg == null)
                        {
                            throw Error(lineNo, "'" + words[0] + "' outside a message");
                        }
                        CheckCount(words, 1, lineNo, words[0]);
                        // Moving from req to ret needs no 'end', and repeating 'req' reopens the
                        // same struct with its earlier fields kept.
                        current = group.Structs[msg.Name + "." + words[0]];
                        break;
                    }
                    case "end":
                    {
                        if (msg == null && current == null)
                        {
                            throw Error(lineNo, "'end' with nothing open");
                        }
                        CheckCount(words, 1, lineNo, "end");
                        // For a message this also closes its req or ret struct.
                        msg = null;
                        current = null;
                        break;
                    }
                    default:
                    {
                        // A field needs a target struct; inside a message there is one only after
                        // 'req' or 'ret'.
                        if (current == null)
                        {
                            throw Error(lineNo, msg != null
                                ? "field before 'req' or 'ret'"
                                : "unknown statement '" + words[0] + "'");
                        }
                        Field field = ParseField(words, lineNo);
                        // Names and ids are unique per struct only; the same field may appear in
                        // both req and ret.
                        if (current.Fields.ContainsKey(field.Name))
                        {
                            throw Error(lineNo, "field '" + field.Name + "' twice in " + current.Name);
                        }
                        if (current.IdFields.ContainsKey(field.Id))
                        {
                            throw Error(lineNo, "field id " + field.Id + " twice in " + current.Name);
                        }
                        current.Fields[field.Name] = field;
                        current.IdFields[field.Id] = field;
                        // The line is kept so that CheckType can report a bad type at the field's
                        // own line after the loop.
                        FieldLine fl = new FieldLine();
                        fl.Field = field;
                        fl.Line = lineNo;
                        fieldLines.Add(fl);
                        break;
                    }
                }
            }

            // The text ended inside a block; the error points at the line that opened it.
            if (msg != null || current != null)
            {
                throw Error(openLine, "no 'end' for the block started here");
            }

            // Types and keys, now that every struct is known.
            foreach (FieldLine fl in fieldLines)
            {
                // Because of this second pass, a field may use a struct defined further down, such
                // as '1 b B' before 'struct B'.
                CheckType(fl.Field, fl.Line, group);
            }
            return group;
        }

        // FIELD_ID FIELD_NAME TYPE[[]] [key=F]
        private static Field ParseField(string[] words, int lineNo)
        {
            // Three words for a plain or array field; four only with key=.
            if (words.Length != 3 && words.Length != 4)
            {
                throw Error(lineNo, "a field is 'ID NAME TYPE', 'ID NAME TYPE[]' or 'ID NAME TYPE[] key=FIELD'");
            }
            int id;
            // Zero, 32 or a non-number fails here, and the range makes the byte cast below
            // lossless.
            if (!int.TryParse(words[0], out id) || id < 1 || id > MAX_FIELD_ID)
            {
                throw Error(lineNo, "field id '" + words[0] + "' is not a number 1.." + MAX_FIELD_ID);
            }
            Field field = new Field();
            field.Id = (byte)id;
            field.Name = CheckName(words[1], lineNo);

            string type = words[2];
            // Only one trailing '[]' is removed: 'int32[][]' leaves 'int32[]', which CheckName
            // rejects.
            if (type.EndsWith("[]", StringComparison.Ordinal))
            {
                field.IsArray = true;
                type = type.Substring(0, type.Length - 2);
            }
            field.Type = CheckName(type, lineNo);

            if (words.Length == 4)
            {
                // 'key=id' gives Key 'id'; a bare 'key=' leaves an empty name, which CheckName
                // rejects.
                if (!words[3].StartsWith("key=", StringComparison.Ordinal))
                {
                    throw Error(lineNo, "unexpected '" + words[3] + "' (only key=FIELD may follow the type)");
                }
                // Only the array part is checked here; whether the element type is a struct is
                // left to CheckType.
                if (!field.IsArray)
                {
                    throw Error(lineNo, "key= is only for arrays");
                }
                field.Key = CheckName(words[3].Substring(4), lineNo);
            }
            return field;
        }

        private static void CheckType(Field field, int lineNo, Group group)
        {
            // A key on an array of a basic type, as in '1 a int32[] key=x', fails here.
            if (BasicTypes.Contains(field.Type))
            {
                if (field.Key != null)
                {
                    throw Error(lineNo, "key= is only for arrays of structs");
                }
                return;
            }
            // Message structs ("NAME.req") are not reachable: a type name has no '.'.
            if (!group.Structs.ContainsKey(field.Type))
            {
                throw Error(lineNo, "unknown type '" + field.Type + "'");
            }
            if (field.Key != null)
            {
                // The key is looked up by name in the element struct; a null result means it has
                // no such field.
                Field key = group.Structs[field.Type].GetField(field.Key);
                if (key == null)
                {
                    throw Error(lineNo, "key '" + field.Key + "' is not a field of " + field.Type);
                }
                // For example, key=name passes when the struct has '2 name string', but fails when
                // name is string[] or a struct.
                if (key.IsArray || !BasicTypes.Contains(key.Type))
                {
                    throw Error(lineNo, "key '" + field.Key + "' must be a single field of a basic type");
                }
            }
        }

        private static Struct NewStruct(string name)
        {
            Struct st = new Struct();
            st.Name = name;
            return st;
        }

        // A name: letters, digits and '_', not starting with a digit.
        private static string CheckName(string name, int lineNo)
        {
            // For example, '_a1' passes, while '', '1a', 'a-b' and 'a.req' fail; non-ASCII letters
            // fail too.
            bool ok = name.Length > 0 && !char.IsDigit(name[0]);
            foreach (char c in name)
            {
                if (!(c == '_' || (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9')))
                {
                    ok = false;
                }
            }
            if (!ok)
            {
                throw Error(lineNo, "'" + name + "' is not a name (letters, digits, '_')");
            }
            return name;
        }

        private static void CheckCount(string[] words, int count, int lineNo, string form)
        {
            if (words.Length != count)
            {
                throw Error(lineNo, "expected '" + form + "'");
            }
        }

        private static void CheckClosed(bool open, int openLine, int lineNo)
        {
            if (open)
            {
                throw Error(lineNo, "the block of line " + openLine + " has no 'end'");
            }
        }

        private static FormatException Error(int lineNo, string what)
        {
            return new FormatException("protocol line " + lineNo + ": " + what);
        }
    }
}
