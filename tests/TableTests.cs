using System.Linq;
using UnityEngine;
using Xunit;

public class TableTests : World
{
	[Fact]
	public void GoldMovesAndTorvodorAnswers()
	{
		TheRexmaster2000 rex = StartGame("Dunce");
		string[] redBefore = { rex.redGuardLpos, rex.redPriestLpos, rex.redKingpos, rex.redPriestRpos, rex.redGuardRpos };

		Host.Click(GameObject.Find("Gold Guard L"));
		Assert.Equal("Gold Guard L", rex.selectedPiece);
		Assert.True(GameObject.Find("A2").GetComponent<BoxCollider>().enabled);
		Assert.False(GameObject.Find("C3").GetComponent<BoxCollider>().enabled);
		Host.Click(GameObject.Find("A2"));
		Assert.True(Host.RunUntil(Scenes.Idle));

		string[] redAfter = { rex.redGuardLpos, rex.redPriestLpos, rex.redKingpos, rex.redPriestRpos, rex.redGuardRpos };
		Assert.Equal("A2", rex.goldGuardLpos);
		Assert.Equal(1, redBefore.Zip(redAfter, (a, b) => a != b).Count(moved => moved));
		Assert.True(rex.goldTurn);
		Assert.True(rex.clicksOn);
	}
}
