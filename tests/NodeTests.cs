using UnityEngine;
using Xunit;

// The engine's stand-in is one world for the whole run, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class NodeTests {
	class Probe : Node {
		public bool ran;
		public override void Run_Node(){
			ran = true;
		}
	}

	[Fact]
	public void WaitNodeHoldsTheConversationForItsSeconds() {
		Host.Start();
		GameObject conversation = Host.Make("Conversation");
		WaitNode wait = Host.Make("Wait", conversation).AddComponent<WaitNode>();
		wait.wait_for_seconds = 1;
		Probe next = Host.Make("Next", conversation).AddComponent<Probe>();

		wait.Run_Node();
		Host.Run(0.9f);
		Assert.False(next.ran);
		Host.Run(0.2f);
		Assert.True(next.ran);
	}
}
