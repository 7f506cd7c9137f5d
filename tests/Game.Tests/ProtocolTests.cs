/*
 * Checks that ProtobufNet encodes SoulProtocol messages without loss. RoundTrip serializes a
 * message, decodes it and serializes the copy again, requiring identical bytes. It then returns
 * the decoded copy for field checks. The cases cover repeated nested items, empty strings, an
 * unset submessage, negative and signed values, unknown trailing data and unregistered types. No
 * game fixture is used, so these tests run without the client.
 */
using System;
using System.Linq;
using SoulProtocol;
using Xunit;

public class ProtocolTests
{
    private static T RoundTrip<T>(T msg)
    {
        byte[] data = ProtobufNet.Serialize(msg);
        T back = ProtobufNet.Deserialize<T>(data);
        // Identical bytes on the second encoding show that nothing was dropped or reordered.
        Assert.Equal(data, ProtobufNet.Serialize(back));
        return back;
    }

    [Fact]
    public void DoPracticeMsgKeepsItemsAndVipItems()
    {
        DoPracticeMsg msg = new DoPracticeMsg { level_id = 3, gold = -5, max = 9 };
        msg.items.Add(new DoPracticeMsg.Item { id = 1, num = 2 });
        msg.items.Add(new DoPracticeMsg.Item { id = 3, num = 4 });
        msg.vipitems.Add(new DoPracticeMsg.Item { id = 5, num = 6 });
        DoPracticeMsg back = RoundTrip(msg);
        // Repeated items must come back in the order they were added.
        Assert.Equal(new[] { 1, 3 }, back.items.Select(i => i.id));
        Assert.Equal(6, back.vipitems.Single().num);
        Assert.Equal(-5, back.gold);
        Assert.Equal(9u, back.max);
    }

    [Fact]
    public void DressInfoMsgKeepsDressesAndChips()
    {
        DressInfoMsg msg = new DressInfoMsg { cowwool = 7, goldcowwool = 8 };
        DressInfoMsg.Dress dress = new DressInfoMsg.Dress { id = 11 };
        dress.chips.Add(new Chip());
        msg.dresses.Add(dress);
        msg.dresses.Add(new DressInfoMsg.Dress { id = 12 });
        DressInfoMsg back = RoundTrip(msg);
        Assert.Equal(new uint[] { 11, 12 }, back.dresses.Select(d => d.id));
        Assert.Single(back.dresses[0].chips);
        Assert.Equal(8u, back.goldcowwool);
    }

    [Fact]
    public void EnterGameMsgWithEmptyNickAndNoAvatarKeepsPosition()
    {
        EnterGameMsg msg = new EnterGameMsg { objId = 42, nick = "", level = 30, timeStamp = -1, curPos = new PVector2 { x = 1.5f, y = -2f } };
        EnterGameMsg back = RoundTrip(msg);
        Assert.Equal("", back.nick);
        // An avatar that was never set must decode as null rather than as an empty object.
        Assert.Null(back.avatar);
        Assert.Equal(30u, back.level);
        Assert.Equal(-1L, back.timeStamp);
        Assert.Equal(1.5f, back.curPos.x);
        Assert.Equal(-2f, back.curPos.y);
    }

    [Fact]
    public void UnknownFieldSurvivesReadAndSecondWrite()
    {
        byte[] known = ProtobufNet.Serialize(new DoPracticeReq { level_id = 1, index = 2, max = 3 });
        // Three extra bytes that DoPracticeReq does not define are appended after the known
        // fields. They must survive decoding and be written back verbatim.
        byte[] withExtra = known.Concat(new byte[] { 0xA0, 0x01, 0x07 }).ToArray();
        DoPracticeReq req = ProtobufNet.Deserialize<DoPracticeReq>(withExtra);
        Assert.Equal(2u, req.index);
        Assert.Equal(withExtra, ProtobufNet.Serialize(req));
    }

    /// <summary>
    /// NotRegistered lies outside the types ProtobufNet knows. Both directions must throw
    /// InvalidOperationException, even for empty input.
    /// </summary>
    private class NotRegistered { }

    [Fact]
    public void TypeOutsideKnownTypesIsRefused()
    {
        Assert.Throws<InvalidOperationException>(() => ProtobufNet.Serialize(new NotRegistered()));
        Assert.Throws<InvalidOperationException>(() => ProtobufNet.Deserialize<NotRegistered>(new byte[0]));
    }
}
