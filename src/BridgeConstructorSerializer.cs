/// <summary>
/// Encodes and decodes bridge, level and profile save data in the protobuf wire format, using one
/// Write and one Read overload per type. The TypeModel base maps a type to a key through GetKeyImpl
/// and then calls Serialize or Deserialize, which switch on that key to reach the matching
/// overload. Nested messages call the overloads directly, each wrapped in StartSubItem/EndSubItem
/// so the child is length-prefixed. Writers emit a field only when it differs from its default
/// (zero, false or null). Readers create the target object on the first field, register it with
/// NoteObject, and return a fresh instance when the message has no fields.
/// </summary>
public sealed class BridgeConstructorSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes one link as field 1 (link kind), field 2 (start point) and field 3 (end point). A
    /// null point is left out entirely rather than written as an empty message.
    /// </summary>
    private static void Write(BridgeLinkSaveData obj, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted; an instance of a derived class makes
        // ThrowUnexpectedSubtype throw instead of being written with missing members.
        if (obj.GetType() != typeof(BridgeLinkSaveData))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BridgeLinkSaveData), obj.GetType());
        // A link whose kind equals the enum's default value writes no field 1, so reading it back
        // leaves linkType at whatever value the new object already holds.
        if (obj.linkType != default(BridgeLinkType))
        {
            // Each member is mapped to a fixed wire number from 0 to 4, so the encoded value does
            // not depend on the enum's own numeric values; Read must use the same table.
            switch (obj.linkType)
            {
                case BridgeLinkType.BridgeGirder: ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                    break;
                case BridgeLinkType.BridgeBeam: ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case BridgeLinkType.BridgeCable: ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                case BridgeLinkType.BridgeReinforcedGirder: ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                    break;
                case BridgeLinkType.BridgeSteel: ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                    break;
                // The header is written before ThrowEnumException, so an unmapped kind fails with
                // the field number already in the output.
                default: ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.linkType); break;
            }
        }
        // Field 2 with the String wire type has tag byte (2<<3)|2 = 18, followed by the sub-item
        // length and the two coordinates.
        if(obj.posFrom != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.posFrom, writer);
            Write(obj.posFrom, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);  }
        if(obj.posTo != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.posTo, writer);
            Write(obj.posTo, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);  }
    }
    /// <summary>
    /// Returns the same object when one is passed in (merge), or a new one when obj is null; the
    /// loop runs until ReadFieldHeader returns 0 at the end of the current message or sub-item.
    /// </summary>
    private static BridgeLinkSaveData Read(BridgeLinkSaveData obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        // Each handled case uses continue to read the next header; only the default case uses
        // break, which ends the switch and then lets the while loop go on.
        while((field = reader.ReadFieldHeader()) > 0) switch(field)
        {
            // The object is created on the first field of any number, so a message holding only
            // unknown fields still yields a registered instance.
            case 1 : { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BridgeLinkSaveData(), reader);
                int value = reader.ReadInt32();
                switch (value)
                {
                    case 0: obj.linkType = BridgeLinkType.BridgeGirder; break;
                    case 1: obj.linkType = BridgeLinkType.BridgeBeam; break;
                    case 2: obj.linkType = BridgeLinkType.BridgeCable; break;
                    case 3: obj.linkType = BridgeLinkType.BridgeReinforcedGirder; break;
                    case 4: obj.linkType = BridgeLinkType.BridgeSteel; break;
                    // A wire value outside 0 to 4 throws, so data holding a link kind this table
                    // does not know cannot be loaded.
                    default: reader.ThrowEnumException(typeof(BridgeLinkType), value); break;
                }
                } continue;
            case 2: { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BridgeLinkSaveData(), reader);
                // The current posFrom is passed in, so a second field 2 in the same message merges
                // into the point read earlier instead of replacing it.
                var token = ProtoBuf.ProtoReader.StartSubItem(reader); var newObj = Read(obj.posFrom, reader); ProtoBuf.ProtoReader.EndSubItem(token, reader);
                if (newObj != null) obj.posFrom = newObj;
                } continue;
            case 3: { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BridgeLinkSaveData(), reader);
                var token = ProtoBuf.ProtoReader.StartSubItem(reader); var newObj = Read(obj.posTo, reader); ProtoBuf.ProtoReader.EndSubItem(token, reader);
                if (newObj != null) obj.posTo = newObj;
                } continue;
            // Fields this reader does not handle are skipped by their wire type, so data written
            // with extra fields still loads.
            default : { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BridgeLinkSaveData(), reader); reader.SkipField(); } break;
        }
        // An empty message never enters the loop; creating the object here means Read never
        // returns null.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BridgeLinkSaveData(), reader);
        return obj;
    }
    /// <summary>
    /// Returns the position of the type in knownTypes, or -1 when it is not listed; that position
    /// is the key Serialize and Deserialize switch on.
    /// </summary>
    protected override int GetKeyImpl(System.Type type)
    {
        return System.Array.IndexOf(knownTypes, type);
    }
    /// <summary>
    /// The order of this array sets the keys 0 to 7, so adding or moving an entry means changing
    /// the cases in Serialize and Deserialize to match.
    /// </summary>
    private static readonly System.Type[] knownTypes = new System.Type[]
    {
        typeof(BridgeLinkSaveData),
        typeof(BridgeSaveData),
        typeof(BridgeSaveDataHeader),
        typeof(LevelProfile),
        typeof(PersistentProfile),
        typeof(BridgeLinkType),
        typeof(float2),
        typeof(HackerSafeInt),
    };
    /// <summary>
    /// Dispatches on the key from GetKeyImpl and casts value to the type listed at that index of
    /// knownTypes.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoBuf.ProtoWriter dest)
    {
        switch(key)
        {
            case 0: Write((BridgeLinkSaveData)value, dest); break;
            case 1: Write((BridgeSaveData)value, dest); break;
            case 2: Write((BridgeSaveDataHeader)value, dest); break;
            case 3: Write((LevelProfile)value, dest); break;
            case 4: Write((PersistentProfile)value, dest); break;
            case 5: Write((BridgeLinkType)value, dest); break;
            case 6: Write((float2)value, dest); break;
            case 7: Write((HackerSafeInt)value, dest); break;
            // A key outside 0 to 7 writes nothing and raises no error.
            default: break;
        }
    }
    /// <summary>
    /// Returns the object the matching Read produced, which is value itself when it was non-null
    /// and merged into; an unknown key returns null.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoBuf.ProtoReader source)
    {
        switch(key)
        {
            case 0: return Read((BridgeLinkSaveData)value, source);
            case 1: return Read((BridgeSaveData)value, source);
            case 2: return Read((BridgeSaveDataHeader)value, source);
            case 3: return Read((LevelProfile)value, source);
            case 4: return Read((PersistentProfile)value, source);
            // The enum is a value type, so the boxed value (which may be null) goes through a
            // helper instead of a direct cast.
            case 5: return ReadBoxedBridgeLinkType(value, source);
            case 6: return Read((float2)value, source);
            case 7: return Read((HackerSafeInt)value, source);
            default: return null;
        }
    }
    /// <summary>
    /// Unboxes value when present and uses the enum's default otherwise; the Read it calls ignores
    /// its first argument, so both paths decode the same way.
    /// </summary>
    internal static object ReadBoxedBridgeLinkType(object value, ProtoBuf.ProtoReader reader)
    {
        if (value != null)
            return Read((BridgeLinkType)value, reader);
        return Read(default(BridgeLinkType), reader);
    }

    /// <summary>
    /// Writes every entry of Links as its own field-1 sub-message, in list order; a null list
    /// writes nothing, which is also how an empty list appears.
    /// </summary>
    private static void Write(BridgeSaveData obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(BridgeSaveData))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BridgeSaveData), obj.GetType());
        if (obj.Links != null)
        {
            System.Collections.Generic.List<BridgeLinkSaveData> list = obj.Links;
            // Each link gets its own header and length prefix, so a list of 3 links produces three
            // consecutive field-1 entries.
            foreach(BridgeLinkSaveData subItem in list)
            {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(subItem, writer);
                Write(subItem, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Appends the decoded links to any list obj already holds instead of replacing it.
    /// </summary>
    private static BridgeSaveData Read(BridgeSaveData obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0) switch(field)
        {
            case 1 : { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BridgeSaveData(), reader);
                var tmp = obj.Links;
                var tmp2 = tmp;
                // The field number is kept so the do-while can take the consecutive repeats of the
                // same field in one pass.
                if (tmp == null) tmp = new System.Collections.Generic.List<BridgeLinkSaveData>(); int num3 = reader.FieldNumber;
                // Each link is read with a null target, so every entry becomes a new
                // BridgeLinkSaveData; TryReadFieldHeader consumes the next header only when it
                // matches num3.
                do { var token = ProtoBuf.ProtoReader.StartSubItem(reader); var item = Read((BridgeLinkSaveData)null, reader); ProtoBuf.ProtoReader.EndSubItem(token, reader); tmp.Add(item); }
                while (reader.TryReadFieldHeader(num3));
                // The property is assigned only when a new list was created, because an existing
                // list was already filled in place.
                if (tmp2 != tmp) obj.Links = tmp;
                 } continue;
            default : { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BridgeSaveData(), reader); reader.SkipField(); } break;
        }
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BridgeSaveData(), reader);
        return obj;
    }

    /// <summary>
    /// Field numbers 11 and 21 are used; 21 is above 15, so its tag (21&lt;&lt;3 = 168) takes two
    /// varint bytes, while field 11's tag 88 takes one.
    /// </summary>
    private static void Write(BridgeSaveDataHeader obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(BridgeSaveDataHeader))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BridgeSaveDataHeader), obj.GetType());
        // A zero ID or version is left out, so reading back leaves the new object's default in
        // place.
        if(obj.ID != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(obj.ID, writer);  }
        if(obj.SaveDataVersion != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(obj.SaveDataVersion, writer);  }
    }
    /// <summary>
    /// Reads ID and SaveDataVersion and skips any other field; an empty header message still
    /// returns a new object.
    /// </summary>
    private static BridgeSaveDataHeader Read(BridgeSaveDataHeader obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0) switch(field)
        {
            case 11: { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BridgeSaveDataHeader(), reader);
                obj.ID = reader.ReadInt32();
                } continue;
            case 21: { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BridgeSaveDataHeader(), reader);
                obj.SaveDataVersion = reader.ReadInt32();
                } continue;
            default : { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BridgeSaveDataHeader(), reader); reader.SkipField(); } break;
        }
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new BridgeSaveDataHeader(), reader);
        return obj;
    }

    /// <summary>
    /// Writes the two ints, the nested freeBuildModeUnlocked message, the second vehicle ID and the
    /// badge flags, each left out when zero or null.
    /// </summary>
    private static void Write(LevelProfile obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(LevelProfile))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(LevelProfile), obj.GetType());
        if(obj.vehiclePassedID != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(obj.vehiclePassedID, writer);  }
        if(obj.maxScore != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(obj.maxScore, writer);  }
        if(obj.freeBuildModeUnlocked != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.freeBuildModeUnlocked, writer);
            Write(obj.freeBuildModeUnlocked, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);  }
        if(obj.vehiclePassedID_freeBuildMode != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(obj.vehiclePassedID_freeBuildMode, writer);  }
        // Badges are written unpacked, one field-10 varint per element, false entries included, so
        // the array length and order survive the round trip.
        if (obj.badges != null)
        {
            bool[] arr = obj.badges;
            foreach(bool subItem in arr)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(subItem, writer);
            };
        }
    }
    /// <summary>
    /// Merges into obj when given; scalar fields overwrite, freeBuildModeUnlocked merges into its
    /// existing instance, and badges are replaced.
    /// </summary>
    private static LevelProfile Read(LevelProfile obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0) switch(field)
        {
            case 1 : { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new LevelProfile(), reader);
                obj.vehiclePassedID = reader.ReadInt32();
                } continue;
            case 2 : { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new LevelProfile(), reader);
                obj.maxScore = reader.ReadInt32();
                } continue;
            case 3: { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new LevelProfile(), reader);
                // Passing the current value to Read makes a repeated field 3 merge into the same
                // object; a null result leaves the field as it was.
                var tmp3 = obj.freeBuildModeUnlocked; var token = ProtoBuf.ProtoReader.StartSubItem(reader); var newObj = Read(tmp3, reader); ProtoBuf.ProtoReader.EndSubItem(token, reader);
                if (newObj != null) obj.freeBuildModeUnlocked = newObj;
                } continue;
            case 4 : { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new LevelProfile(), reader);
                obj.vehiclePassedID_freeBuildMode = reader.ReadInt32();
                } continue;
            case 10: { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new LevelProfile(), reader);
                System.Collections.Generic.List<bool> val;
                // The unpacked form arrives as a Variant field and is read element by element
                // while the next header is still field 10.
                if (reader.WireType != ProtoBuf.WireType.String) { val = new System.Collections.Generic.List<bool>(); int num3 = reader.FieldNumber;
                    do { val.Add(reader.ReadBoolean()); }
                    while (reader.TryReadFieldHeader(num3)); }
               else { val = new System.Collections.Generic.List<bool>(); var loc = ProtoBuf.ProtoReader.StartSubItem(reader);
                 while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)){ val.Add(reader.ReadBoolean()); } ProtoBuf.ProtoReader.EndSubItem(loc, reader); }
                // val is always non-null here, so badges is always replaced by the decoded run; if
                // two runs of field 10 were separated by other fields, only the later one would
                // remain.
                var tmp11 = val == null ? null : val.ToArray(); if(tmp11 != null) obj.badges = tmp11;
                 } continue;
            default : { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new LevelProfile(), reader); reader.SkipField(); } break;
        }
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new LevelProfile(), reader);
        return obj;
    }

    /// <summary>
    /// Writes the level list, flags, token string, credits sub-message, counters and rank flags;
    /// false, zero and null values are left out.
    /// </summary>
    private static void Write(PersistentProfile obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(PersistentProfile))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PersistentProfile), obj.GetType());
        if (obj.levelProfiles != null)
        {
            LevelProfile[] arr = obj.levelProfiles;
            // Null entries are skipped, so the array [A, null, B] is written as two entries and
            // reads back as [A, B], with B moved from index 2 to 1.
            foreach(LevelProfile subItem in arr) { if(subItem == null) continue; ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(subItem, writer);
                Write(subItem, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            };
        }
        // A false flag writes nothing; reading back relies on the new object's default for it.
        if(obj.hasPassedOverviewTutorial != false) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(obj.hasPassedOverviewTutorial, writer);  }
        if(obj.facebookAccessToken != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(obj.facebookAccessToken, writer);  }
        if(obj.wasDoubleTapReminderTutorialDisplayed != false) { ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(obj.wasDoubleTapReminderTutorialDisplayed, writer);  }
        if(obj.saveGameVersion != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(obj.saveGameVersion, writer);  }
        if(obj.ingameCredits != null) { ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.ingameCredits, writer);
            Write(obj.ingameCredits, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);  }
        if(obj.cheatedBadges != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(obj.cheatedBadges, writer);  }
        if(obj.hasShownAllBadgesAccomplishedMessage != false) { ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(obj.hasShownAllBadgesAccomplishedMessage, writer);  }
        if (obj.hasShownRankAccomplishedMessage != null)
        {
            bool[] arr = obj.hasShownRankAccomplishedMessage;
            foreach(bool subItem in arr)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean(subItem, writer);
            };
        }
    }
    /// <summary>
    /// Merges into obj when given; levelProfiles grows by appending, other scalars overwrite, and
    /// ingameCredits merges into its existing instance.
    /// </summary>
    private static PersistentProfile Read(PersistentProfile obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0) switch(field)
        {
            case 1: { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PersistentProfile(), reader);
                // The existing array is kept so the newly read entries can be appended after it.
                var tmp = obj.levelProfiles;
                System.Collections.Generic.List<LevelProfile> val;
                val = new System.Collections.Generic.List<LevelProfile>(); int num3 = reader.FieldNumber;
                    do { var token = ProtoBuf.ProtoReader.StartSubItem(reader); var item = Read((LevelProfile)null, reader); ProtoBuf.ProtoReader.EndSubItem(token, reader); val.Add(item); }
                    while (reader.TryReadFieldHeader(num3));
                // A new array is sized old length plus read count, e.g. 2 existing plus 3 read
                // gives 5, with the old entries at 0 to 1 and the new ones at 2 to 4.
                int oldLen = tmp == null ? 0 : tmp.Length;
                int num = oldLen; var tmp4 = new LevelProfile[oldLen + val.Count];
                if(num != 0) tmp.CopyTo(tmp4, 0);
                val.CopyTo(tmp4, num);
                obj.levelProfiles = tmp4;
                 } continue;
            case 2 : { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PersistentProfile(), reader);
                obj.hasPassedOverviewTutorial = reader.ReadBoolean();
                } continue;
            case 3: { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PersistentProfile(), reader);
                // A null string result does not clear a token already present on obj.
                var tmp4 = reader.ReadString(); if(tmp4 != null) obj.facebookAccessToken = tmp4;
                 } continue;
            case 4 : { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PersistentProfile(), reader);
                obj.wasDoubleTapReminderTutorialDisplayed = reader.ReadBoolean();
                } continue;
            case 5 : { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PersistentProfile(), reader);
                obj.saveGameVersion = reader.ReadInt32();
                } continue;
            case 6: { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PersistentProfile(), reader);
                var tmp7 = obj.ingameCredits; var token = ProtoBuf.ProtoReader.StartSubItem(reader); var newObj = Read(tmp7, reader); ProtoBuf.ProtoReader.EndSubItem(token, reader);
                if (newObj != null) obj.ingameCredits = newObj;
                } continue;
            case 10: { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PersistentProfile(), reader);
                obj.cheatedBadges = reader.ReadInt32();
                } continue;
            case 11: { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PersistentProfile(), reader);
                obj.hasShownAllBadgesAccomplishedMessage = reader.ReadBoolean();
                } continue;
            // Accepts both the unpacked and the packed encoding of field 12, like the badge reader
            // in LevelProfile, and replaces the array on each run.
            case 12: { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PersistentProfile(), reader);
                System.Collections.Generic.List<bool> val;
                if (reader.WireType != ProtoBuf.WireType.String) { val = new System.Collections.Generic.List<bool>(); int num3 = reader.FieldNumber;
                    do { val.Add(reader.ReadBoolean()); }
                    while (reader.TryReadFieldHeader(num3)); }
               else { val = new System.Collections.Generic.List<bool>(); var loc = ProtoBuf.ProtoReader.StartSubItem(reader);
                 while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)){ val.Add(reader.ReadBoolean()); } ProtoBuf.ProtoReader.EndSubItem(loc, reader); }
                var tmp8 = val == null ? null : val.ToArray(); if(tmp8 != null) obj.hasShownRankAccomplishedMessage = tmp8;
                 } continue;
            default : { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PersistentProfile(), reader); reader.SkipField(); } break;
        }
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PersistentProfile(), reader);
        return obj;
    }

    /// <summary>
    /// Writes the enum as a one-field message: field 1 carries the same 0 to 4 wire numbers used
    /// inside BridgeLinkSaveData.
    /// </summary>
    private static void Write(BridgeLinkType obj, ProtoBuf.ProtoWriter writer)
    {
        // The header comes before the switch, so an unmapped value throws after the tag has
        // already been written.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch (obj)
        {
            case BridgeLinkType.BridgeGirder: ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case BridgeLinkType.BridgeBeam: ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case BridgeLinkType.BridgeCable: ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            case BridgeLinkType.BridgeReinforcedGirder: ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            case BridgeLinkType.BridgeSteel: ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj); break;
        }
    }
    /// <summary>
    /// Reads one varint and maps it back through the 0 to 4 table; the obj argument is not used, so
    /// there is no merge for this type.
    /// </summary>
    private static BridgeLinkType Read(BridgeLinkType obj, ProtoBuf.ProtoReader reader)
    {
        // This default is returned only if ThrowEnumException did not throw for an unknown value.
        BridgeLinkType tmp = default(BridgeLinkType);
        int value = reader.ReadInt32();
        switch (value)
        {
            case 0: tmp = BridgeLinkType.BridgeGirder; break;
            case 1: tmp = BridgeLinkType.BridgeBeam; break;
            case 2: tmp = BridgeLinkType.BridgeCable; break;
            case 3: tmp = BridgeLinkType.BridgeReinforcedGirder; break;
            case 4: tmp = BridgeLinkType.BridgeSteel; break;
            default: reader.ThrowEnumException(typeof(BridgeLinkType), value); break;
        }
        return tmp;
    }

    /// <summary>
    /// Writes x as field 1 and y as field 2, each as a 4-byte Fixed32 float rather than a varint.
    /// </summary>
    private static void Write(float2 obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(float2))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(float2), obj.GetType());
        // Because -0F == 0F is true, a negative zero is left out too and reads back as the new
        // object's default.
        if(obj.x != 0F) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(obj.x, writer);  }
        if(obj.y != 0F) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(obj.y, writer);  }
    }
    /// <summary>
    /// Reads the two coordinates into obj or a new instance; missing fields keep their existing
    /// values, so merging a message that holds only y changes only y.
    /// </summary>
    private static float2 Read(float2 obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0) switch(field)
        {
            case 1 : { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new float2(), reader);
                obj.x = reader.ReadSingle();
                } continue;
            case 2 : { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new float2(), reader);
                obj.y = reader.ReadSingle();
                } continue;
            default : { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new float2(), reader); reader.SkipField(); } break;
        }
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new float2(), reader);
        return obj;
    }

    /// <summary>
    /// Writes the three int members as varint fields 1 to 3, each left out when zero.
    /// </summary>
    private static void Write(HackerSafeInt obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(HackerSafeInt))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(HackerSafeInt), obj.GetType());
        if(obj.i1 != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(obj.i1, writer);  }
        if(obj.i2 != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(obj.i2, writer);  }
        if(obj.checksum != 0) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(obj.checksum, writer);  }
    }
    /// <summary>
    /// Reads fields 1 to 3 into obj or a new instance and skips unknown fields; any field missing
    /// from the data keeps its prior value.
    /// </summary>
    private static HackerSafeInt Read(HackerSafeInt obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0) switch(field)
        {
            case 1: { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new HackerSafeInt(), reader);
                obj.i1 = reader.ReadInt32();
                } continue;
            case 2 : { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new HackerSafeInt(), reader);
                obj.i2 = reader.ReadInt32();
                } continue;
            case 3 : { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new HackerSafeInt(), reader);
                obj.checksum = reader.ReadInt32();
                } continue;
            default : { if(obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new HackerSafeInt(), reader); reader.SkipField(); } break;
        }
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new HackerSafeInt(), reader);
        return obj;
    }  
}
