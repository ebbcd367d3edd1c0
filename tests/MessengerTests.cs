/*
 * Messenger tests check listeners of zero to three arguments, that an event name keeps the
 * signature of its first listener, that removing the last listener drops the name from eventTable,
 * and when a broadcast with no listener throws.
 */
using System;
using Xunit;

public class MessengerTests
{
	[Fact]
	public void ListenersWithZeroToThreeArgumentsGetTheirBroadcasts()
	{
		string got = "";
		Messenger.AddListener("m0", () => got += "0");
		Messenger<int>.AddListener("m1", a => got += a);
		Messenger<int, string>.AddListener("m2", (a, b) => got += a + b);
		Messenger<int, string, bool>.AddListener("m3", (a, b, c) => got += a + b + c);
		Messenger.Broadcast("m0");
		Messenger<int>.Broadcast("m1", 1);
		Messenger<int, string>.Broadcast("m2", 2, "x");
		Messenger<int, string, bool>.Broadcast("m3", 3, "y", true);
		// Each listener appends its arguments in order; the bool true becomes True.
		Assert.Equal("012x3yTrue", got);
	}

	[Fact]
	public void OneEventNameKeepsOneSignature()
	{
		Messenger<float>.AddListener("sig", f => { });
		Assert.Throws<ArgumentException>(() => Messenger.AddListener("sig", () => { }));
		Assert.Throws<ArgumentException>(() => Messenger<int>.RemoveListener("sig", i => { }));
		// Adding or removing with another signature throws ArgumentException, while broadcasting
		// with one throws InvalidOperationException.
		Assert.Throws<InvalidOperationException>(() => Messenger.Broadcast("sig"));
		Assert.Throws<InvalidOperationException>(() => Messenger<int>.Broadcast("sig", 1));
	}

	[Fact]
	public void RemovingTheLastListenerDropsTheEvent()
	{
		int calls = 0;
		Callback listener = () => calls++;
		Messenger.AddListener("drop", listener);
		Messenger.RemoveListener("drop", listener);
		Assert.False(MessengerInternal.eventTable.ContainsKey("drop"));
		Messenger.Broadcast("drop");
		Assert.Equal(0, calls);
		Assert.Throws<ArgumentException>(() => Messenger.RemoveListener("drop", listener));
	}

	[Fact]
	public void ABroadcastWithNoListenerNeedsOnlyWhenTheModeSaysSo()
	{
		// With no mode given, a broadcast to a name with no listeners does not throw, the same as
		// with DONT_REQUIRE_LISTENER.
		Messenger.Broadcast("nobody");
		Messenger.Broadcast("nobody", MessengerMode.DONT_REQUIRE_LISTENER);
		Assert.Throws<InvalidOperationException>(() => Messenger.Broadcast("nobody", MessengerMode.REQUIRE_LISTENER));
		Assert.Throws<InvalidOperationException>(() => Messenger<int>.Broadcast("nobody", 1, MessengerMode.REQUIRE_LISTENER));
	}
}
