using UnityEngine;

/// <summary>
/// Lays the track of the current checkpoint as a row of flat terrain blocks, each with a stack of
/// tokens in its middle, the last one the checkpoint block (the boss point in a boss battle), and
/// ends the run when a car reaches the end. Endless levels keep laying blocks ahead of the car and
/// have no end.
/// </summary>
public class RalvarexGenerator : MonoBehaviour
{
	#region static vars
	/// <summary>
	/// Length of the current track in world units; 0 until one is laid.
	/// </summary>
	public static float Length;
	#endregion

	#region private vars
	/// <summary>
	/// Where the car starts; the endless trip meter counts from here.
	/// </summary>
	public const float START_POSITION = 45f;

	private const int BLOCK_WIDTH = 100;
	private const float BLOCK_DEPTH = 10f;

	/// <summary>
	/// The wheels' ground rays (Tire) pass through the Default layer, so the track lies on a layer
	/// of its own.
	/// </summary>
	private const string GROUND_LAYER = "Ground";

	/// <summary>
	/// Height of a token stack above the ground, where the car passes through it.
	/// </summary>
	private const float TOKEN_HEIGHT = 1f;

	/// <summary>
	/// The first checkpoint of an episode has this many blocks, each later one two more.
	/// </summary>
	private const int BASE_BLOCK_COUNT = 10;
	private const int BLOCKS_PER_CHECKPOINT = 2;

	/// <summary>
	/// An endless track is kept this many blocks ahead of the car.
	/// </summary>
	private const int BLOCKS_AHEAD = 3;

	private TerrainBlock finishBlock;
	private float laidLength;
	private bool finished;
	#endregion

	#region Unity methods
	void Awake()
	{
		int count = BASE_BLOCK_COUNT;
		if (GameInfo.CurrentCheckpoint > 1)
		{
			count += BLOCKS_PER_CHECKPOINT * (GameInfo.CurrentCheckpoint - 1);
		}
		for (int i = 1; i < count; i++)
		{
			LayBlock<TerrainBlock>();
		}
		if (GameInfo.EndlessLevel)
		{
			LayBlock<TerrainBlock>();
		}
		else if (GameInfo.BossBattle)
		{
			finishBlock = LayBlock<BosspointBlock>();
		}
		else
		{
			finishBlock = LayBlock<CheckpointBlock>();
		}
		Length = laidLength;
	}

	void Update()
	{
		if (finished || GameManager.IsDead || Car.instance == null)
		{
			return;
		}
		float carPosition = Car.instance.transform.position.x;
		if (GameInfo.EndlessLevel)
		{
			while (laidLength < carPosition + BLOCKS_AHEAD * BLOCK_WIDTH)
			{
				LayBlock<TerrainBlock>();
			}
		}
		else if (carPosition >= Length)
		{
			finished = true;
			Finish();
		}
		else if (GameInfo.BossBattle)
		{
			// The boss got there first.
			AiCar boss = FindObjectOfType<AiCar>();
			if (boss != null && boss.transform.position.x >= Length)
			{
				finished = true;
				GameEvents.instance.FinishEpisode(false);
			}
		}
	}
	#endregion

	#region private methods
	/// <summary>
	/// The player reached the end of the track.
	/// </summary>
	private void Finish()
	{
		Car.instance.DisableMotors(true);
		if (GameInfo.Tutorial)
		{
			GameEvents.instance.FinishTutorial();
		}
		else if (GameInfo.BossBattle)
		{
			GameEvents.instance.FinishEpisode(true);
		}
		else
		{
			// The camera turns to the checkpoint for the victory window.
			GameEvents.instance.FinishLevel(finishBlock.transform);
		}
	}

	/// <summary>
	/// Lays the next block at the end of the track: a solid box whose top is the ground.
	/// </summary>
	private T LayBlock<T>() where T : TerrainBlock
	{
		int index = (int)(laidLength / BLOCK_WIDTH);
		GameObject block = new GameObject("Terrain Block " + index);
		block.tag = "terrain";
		block.layer = LayerMask.NameToLayer(GROUND_LAYER);
		block.transform.parent = transform;
		block.transform.position = new Vector3(laidLength + BLOCK_WIDTH / 2f, -BLOCK_DEPTH / 2f, 0);
		BoxCollider2D box = block.AddComponent<BoxCollider2D>();
		box.size = new Vector2(BLOCK_WIDTH, BLOCK_DEPTH);

		GameObject tokens = new GameObject("Token Stack " + index);
		tokens.transform.parent = block.transform;
		tokens.transform.position = new Vector3(laidLength + BLOCK_WIDTH / 2f, TOKEN_HEIGHT, 0);
		tokens.AddComponent<BoxCollider2D>();
		tokens.AddComponent<TokenStack>();
		laidLength += BLOCK_WIDTH;
		return block.AddComponent<T>();
	}
	#endregion

	#region public methods
	/// <summary>
	/// Height of the ground at x: the blocks are flat and their tops are at 0.
	/// </summary>
	public static float GetGroundHeight(float x)
	{
		return 0;
	}
	#endregion
}
