using System.Linq;
using UnityEngine;

public abstract class LevelTest : GameTest
{
	protected static GameStateManager Manager { get { return Find<GameStateManager>("GameManager"); } }
	protected static GameObject ThePlayer { get { return GameObject.Find("Player"); } }
	protected static string AmmoText { get { return Find<UnityEngine.UI.Text>("AmmoText").text; } }

	// a level with its random spawns stopped, so that only what a test puts there is in the way
	protected static void Quiet(int level)
	{
		Start("load " + level);
		Find<ObstacleSpawnerScript>("ObstacleSpawner").lostALifeWait = true;
	}

	// one of the level's own prefabs, placed beside the player
	protected static GameObject Spawn(string name, float dx = 0, float dy = 0)
	{
		ObstacleSpawnerScript spawner = Find<ObstacleSpawnerScript>("ObstacleSpawner");
		// Gravestone pickups come from the first obstacle's GraveStone component, so obstacles[0]
		// must carry one.
		GameObject prefab = spawner.obstacles.Concat(spawner.ammo).Concat(spawner.obstacles[0].GetComponent<GraveStone>().Pickup)
			.Concat(new[] { spawner.coin, spawner.coinRow, spawner.Portal }).First(p => p.name == name);
		Object.Instantiate(prefab, ThePlayer.transform.position + new Vector3(dx, dy, 0), Quaternion.identity);
		// Instantiate names each copy with "(Clone)"; Last takes the newest when several share the
		// name.
		return Engine.Active().Last(g => g.name == name + "(Clone)");
	}
}
