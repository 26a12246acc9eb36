/*
 * Exercises BridgeConstructorSerializer by round-tripping the save types through a MemoryStream:
 * Save writes a value to bytes, and Load reads them back either into a new object or merged into
 * an existing one. The tests pin down how merging works: bridge link lists and level arrays are
 * appended to, while badge arrays are replaced. They also cover skipping of unknown fields, packed
 * bool arrays, and each type used as the root. Out-of-range enums are refused with ProtoException,
 * and unexpected subclasses with InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using Xunit;

public class SerializerTests
{
    /// <summary>
    /// One serializer instance serves both helpers; xUnit builds a new test class instance per
    /// test, so nothing carries over between tests.
    /// </summary>
    private readonly BridgeConstructorSerializer serializer = new BridgeConstructorSerializer();

    /// <summary>
    /// Uses ToArray rather than GetBuffer, so the result has exactly the written length with no
    /// trailing zero padding.
    /// </summary>
    private byte[] Save(object value)
    {
        var stream = new MemoryStream();
        serializer.Serialize(stream, value);
        return stream.ToArray();
    }

    /// <summary>
    /// A non-default into is the instance the serializer merges into. typeof(T) names the root type
    /// explicitly, since into alone may be null and carry no type.
    /// </summary>
    private T Load<T>(byte[] bytes, T into = default(T))
    {
        return (T)serializer.Deserialize(new MemoryStream(bytes), into, typeof(T));
    }

    /// <summary>
    /// Builds a fresh posFrom but takes posTo as given, so tests can pass null or a partly set
    /// float2 to check missing and zero coordinates.
    /// </summary>
    private static BridgeLinkSaveData Link(BridgeLinkType type, float fromX, float fromY, float2 to)
    {
        return new BridgeLinkSaveData { linkType = type, posFrom = new float2 { x = fromX, y = fromY }, posTo = to };
    }

    [Fact]
    public void BridgeSavesAndLoadsAndAppendsToExistingLinks()
    {
        // The three links cover a fully set posTo, one with only x set, and a null posTo.
        var bridge = new BridgeSaveData
        {
            Links = new List<BridgeLinkSaveData>
            {
                Link(BridgeLinkType.BridgeCable, 1.5f, -2f, new float2 { x = 3f, y = 4.25f }),
                Link(BridgeLinkType.BridgeGirder, 0f, 7f, new float2 { x = -1f }),
                Link(BridgeLinkType.BridgeSteel, 5f, 6f, null),
            },
        };
        byte[] bytes = Save(bridge);

        // A fresh load must give back all three links in order, and the null posTo must stay null
        // rather than become an empty float2.
        var loaded = Load<BridgeSaveData>(bytes);
        Assert.Equal(3, loaded.Links.Count);
        Assert.Equal(BridgeLinkType.BridgeCable, loaded.Links[0].linkType);
        Assert.Equal(1.5f, loaded.Links[0].posFrom.x);
        Assert.Equal(-2f, loaded.Links[0].posFrom.y);
        Assert.Equal(4.25f, loaded.Links[0].posTo.y);
        Assert.Equal(BridgeLinkType.BridgeGirder, loaded.Links[1].linkType);
        Assert.Equal(7f, loaded.Links[1].posFrom.y);
        Assert.Equal(-1f, loaded.Links[1].posTo.x);
        Assert.Equal(BridgeLinkType.BridgeSteel, loaded.Links[2].linkType);
        Assert.Null(loaded.Links[2].posTo);

        var existing = new BridgeSaveData { Links = new List<BridgeLinkSaveData> { Link(BridgeLinkType.BridgeBeam, 9f, 9f, null) } };
        // Loading the same bytes into an existing bridge keeps that object and its list instance.
        // It appends the three saved links after the Beam already there, giving Beam, Cable,
        // Girder, Steel.
        var merged = Load(bytes, existing);
        Assert.Same(existing, merged);
        Assert.Same(existing.Links, merged.Links);
        Assert.Equal(new[] { BridgeLinkType.BridgeBeam, BridgeLinkType.BridgeCable, BridgeLinkType.BridgeGirder, BridgeLinkType.BridgeSteel },
            merged.Links.ConvertAll(link => link.linkType));
    }

    [Fact]
    public void BridgeHeaderSavesAndLoadsAndSkipsUnknownFields()
    {
        // Both header ints must survive a plain round trip.
        var loaded = Load<BridgeSaveDataHeader>(Save(new BridgeSaveDataHeader { ID = 42, SaveDataVersion = 300 }));
        Assert.Equal(42, loaded.ID);
        Assert.Equal(300, loaded.SaveDataVersion);

        // field 5 = 7 (unknown), field 11 = 3, field 21 = 2
        var withUnknown = Load<BridgeSaveDataHeader>(new byte[] { 0x28, 0x07, 0x58, 0x03, 0xA8, 0x01, 0x02 });
        // Reading must step over the unrecognised field instead of throwing and still fill both
        // known fields.
        Assert.Equal(3, withUnknown.ID);
        Assert.Equal(2, withUnknown.SaveDataVersion);
    }

    [Fact]
    public void ProfileSavesAndLoads()
    {
        // The second level sets only maxScore, so a level with null freeBuildModeUnlocked and
        // badges must still save, and its maxScore must come back.
        var profile = new PersistentProfile
        {
            levelProfiles = new[]
            {
                new LevelProfile { vehiclePassedID = 3, maxScore = 1200, vehiclePassedID_freeBuildMode = 2,
                    freeBuildModeUnlocked = new HackerSafeInt { i1 = 11, i2 = -22, checksum = 33 }, badges = new[] { true, false, true } },
                new LevelProfile { maxScore = 50 },
            },
            hasPassedOverviewTutorial = true,
            facebookAccessToken = "token",
            wasDoubleTapReminderTutorialDisplayed = true,
            saveGameVersion = 4,
            ingameCredits = new HackerSafeInt { i1 = 1, i2 = 2, checksum = 3 },
            cheatedBadges = 5,
            hasShownAllBadgesAccomplishedMessage = true,
            hasShownRankAccomplishedMessage = new[] { false, true },
        };

        // Every profile field must round-trip unchanged, including nested HackerSafeInt values
        // with a negative i2 and both bool arrays.
        var loaded = Load<PersistentProfile>(Save(profile));
        Assert.Equal(2, loaded.levelProfiles.Length);
        LevelProfile level = loaded.levelProfiles[0];
        Assert.Equal(new[] { 3, 1200, 2 }, new[] { level.vehiclePassedID, level.maxScore, level.vehiclePassedID_freeBuildMode });
        Assert.Equal(new[] { 11, -22, 33 }, new[] { level.freeBuildModeUnlocked.i1, level.freeBuildModeUnlocked.i2, level.freeBuildModeUnlocked.checksum });
        Assert.Equal(new[] { true, false, true }, level.badges);
        Assert.Equal(50, loaded.levelProfiles[1].maxScore);
        Assert.True(loaded.hasPassedOverviewTutorial);
        Assert.Equal("token", loaded.facebookAccessToken);
        Assert.True(loaded.wasDoubleTapReminderTutorialDisplayed);
        Assert.Equal(4, loaded.saveGameVersion);
        Assert.Equal(new[] { 1, 2, 3 }, new[] { loaded.ingameCredits.i1, loaded.ingameCredits.i2, loaded.ingameCredits.checksum });
        Assert.Equal(5, loaded.cheatedBadges);
        Assert.True(loaded.hasShownAllBadgesAccomplishedMessage);
        Assert.Equal(new[] { false, true }, loaded.hasShownRankAccomplishedMessage);

        // field 1: a LevelProfile whose field 10 is packed [true, false]; field 12 packed [true, true, false]
        var packed = Load<PersistentProfile>(new byte[] { 0x0A, 0x04, 0x52, 0x02, 0x01, 0x00, 0x62, 0x03, 0x01, 0x01, 0x00 });
        // Loading must accept bool arrays in packed form, both for the nested badges and for the
        // top-level array.
        Assert.Equal(new[] { true, false }, packed.levelProfiles[0].badges);
        Assert.Equal(new[] { true, true, false }, packed.hasShownRankAccomplishedMessage);
    }

    [Fact]
    public void EachListedTypeSavesAndLoadsAsTheRoot()
    {
        // An enum can be the root value; the second case checks BridgeGirder, the zero member,
        // which must also come back intact.
        Assert.Equal(BridgeLinkType.BridgeReinforcedGirder, Load<BridgeLinkType>(Save(BridgeLinkType.BridgeReinforcedGirder)));
        Assert.Equal(BridgeLinkType.BridgeGirder, Load<BridgeLinkType>(Save(BridgeLinkType.BridgeGirder)));

        var point = Load<float2>(Save(new float2 { x = -0.5f, y = 8f }));
        Assert.Equal(new[] { -0.5f, 8f }, new[] { point.x, point.y });

        var safeInt = Load<HackerSafeInt>(Save(new HackerSafeInt { i1 = 7, i2 = 8, checksum = -9 }));
        Assert.Equal(new[] { 7, 8, -9 }, new[] { safeInt.i1, safeInt.i2, safeInt.checksum });

        var level = Load<LevelProfile>(Save(new LevelProfile { maxScore = 99, badges = new[] { false, true } }));
        Assert.Equal(99, level.maxScore);
        Assert.Equal(new[] { false, true }, level.badges);

        var link = Load<BridgeLinkSaveData>(Save(Link(BridgeLinkType.BridgeBeam, 1f, 2f, new float2 { y = 3f })));
        Assert.Equal(BridgeLinkType.BridgeBeam, link.linkType);
        // posTo had only y set, so its x loads as 0f, the default for an unset float.
        Assert.Equal(new[] { 1f, 2f, 0f, 3f }, new[] { link.posFrom.x, link.posFrom.y, link.posTo.x, link.posTo.y });
    }

    [Fact]
    public void LoadingIntoAnExistingProfileAppendsLevelsAndReplacesBadges()
    {
        byte[] bytes = Save(new PersistentProfile { levelProfiles = new[] { new LevelProfile { maxScore = 2 } } });
        var existing = new PersistentProfile { levelProfiles = new[] { new LevelProfile { maxScore = 1 } } };
        // Loading into a profile that already holds a level with maxScore 1 appends the saved
        // level, so the array becomes 1, 2 instead of being overwritten.
        Assert.Equal(new[] { 1, 2 }, Array.ConvertAll(Load(bytes, existing).levelProfiles, level => level.maxScore));

        // Badges behave differently: the existing two-element array is replaced by the saved
        // one-element array rather than appended to, leaving just true.
        var level = Load(Save(new LevelProfile { badges = new[] { true } }), new LevelProfile { badges = new[] { false, false } });
        Assert.Equal(new[] { true }, level.badges);
    }

    /// <summary>
    /// A float2 subclass the serializer has no mapping for, used only to trigger the sub-type
    /// error.
    /// </summary>
    private class ShiftedPoint : float2
    {
    }

    [Fact]
    public void BadDataIsRefused()
    {
        // Saving refuses 9 because BridgeLinkType has only five members, valued 0 to 4.
        Assert.Throws<ProtoException>(() => Save(new BridgeLinkSaveData { linkType = (BridgeLinkType)9 }));
        // Loading must throw ProtoException for these link bytes and these enum-root bytes alike,
        // rather than return an undefined BridgeLinkType.
        Assert.Throws<ProtoException>(() => Load<BridgeLinkSaveData>(new byte[] { 0x08, 0x09 }));
        Assert.Throws<ProtoException>(() => Load<BridgeLinkType>(new byte[] { 0x08, 0x05 }));

        // A ShiftedPoint in posFrom must fail on save with an InvalidOperationException whose
        // message starts with Unexpected sub-type, instead of being written as a plain float2.
        var error = Assert.Throws<InvalidOperationException>(() => Save(new BridgeLinkSaveData { posFrom = new ShiftedPoint() }));
        Assert.StartsWith("Unexpected sub-type", error.Message);
    }
}
