/*
 * In-memory schema used to encode and decode messages. A Group holds messages by id and by name,
 * plus named structs. Each Struct maps its fields by name for encoding and by numeric id for
 * decoding. Field.Type names either a built-in scalar or another struct in the same Group, and
 * lookups return null instead of throwing when nothing matches.
 */
using System;
using System.Collections.Generic;

namespace network.protocol
{
    public class Field
    {
        public string         Name;
        public string         Type;
        /// <summary>
        /// Shifted left by 3 into a one-byte key, so only ids 0 to 31 survive encoding; id 5 with
        /// wire type 4 gives key 44.
        /// </summary>
        public byte           Id;

        /// <summary>
        /// Marks a repeated field; its Lua value is a table of elements.
        /// </summary>
        public bool           IsArray;
        /// <summary>
        /// When set on an array of structs, the decoder stores each element under its own value of
        /// this field instead of under its position.
        /// </summary>
        public string         Key;

        public Field()
        {
            this.Id = 0;
            this.IsArray = false;
        }
    }

    public class Struct
    {
        public string                  Name;
        public Dictionary<string, Field>     Fields;
        /// <summary>
        /// Used by decoding, which turns the id read from the key byte into a field.
        /// </summary>
        public Dictionary<UInt16, Field>     IdFields;

        public Struct()
        {
            this.Fields = new Dictionary<string, Field>();
            this.IdFields = new Dictionary<UInt16, Field>();
        }


        public Field GetField(UInt16 id)
        {
            if (this.IdFields.ContainsKey(id))
            {
                return this.IdFields[id];
            }
            return null;
        }

        public Field GetField(string name)
        {
            if (this.Fields.ContainsKey(name))
            {
                return this.Fields[name];
            }
            return null;
        }
    }

    /// <summary>
    /// A message's request and response bodies live in Group.Structs under its Name plus ".req" and
    /// ".ret".
    /// </summary>
    public class Msg : Struct
    {
        public UInt16    Id;

        public Msg()
        {
            this.Id = 0;
        }
    }

    public class Group
    {
        public Dictionary<UInt16, Msg>   IdMsgs;
        public Dictionary<string, Msg>   NameMsgs;
        public Dictionary<string, Struct>    Structs;

        public Group()
        {
            this.ResetProto();
        }

        public Msg GetMsg(UInt16 id)
        {
            if (this.IdMsgs.ContainsKey(id))
            {
                return this.IdMsgs[id];
            }
            return null;
        }

        public Msg GetMsg(string name)
        {
            if (this.NameMsgs.ContainsKey(name))
            {
                return this.NameMsgs[name];
            }
            return null;
        }

        public Struct GetType(string name)
        {
            if (this.Structs.ContainsKey(name))
            {
                return this.Structs[name];
            }
            return null;
        }

        /// <summary>
        /// Clears existing dictionaries in place, so references already held stay valid; the
        /// constructor calls it to allocate them.
        /// </summary>
        public void ResetProto()
        {
            if (this.IdMsgs != null)
            {
                this.IdMsgs.Clear();
            }
            else
            {
                this.IdMsgs = new Dictionary<ushort, Msg>();
            }
            if (this.NameMsgs != null)
            {
                this.NameMsgs.Clear();
            }
            else
            {
                this.NameMsgs = new Dictionary<string, Msg>();
            }
            if (this.Structs != null)
            {
                this.Structs.Clear();
            }
            else
            {
                this.Structs = new Dictionary<string, Struct>();
            }
        }
    }
}
