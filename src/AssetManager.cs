/*
 * Records requests in three lists without acting on them. Each call only appends, so duplicates
 * are kept and call order is preserved.
 */
using System.Collections.Generic;

/// <summary>
/// Queues what the engine is to load and spawn.
/// </summary>
public class AssetManager
{
	public List<MilitaryBornSync> firstBornAssets = new List<MilitaryBornSync>();
	public List<MilitaryBornSync> actorBornAssets = new List<MilitaryBornSync>();
	/// <summary>
	/// Each entry pairs the drop event with its folder string, in the order LoadAsset was called.
	/// </summary>
	public List<KeyValuePair<DropAssetEvent, string>> loadAssets = new List<KeyValuePair<DropAssetEvent, string>>();

	public void SetFirstBornAsset(MilitaryBornSync sync)
	{
		firstBornAssets.Add(sync);
	}

	public void SetActorBornAsset(MilitaryBornSync sync)
	{
		actorBornAssets.Add(sync);
	}

	public void LoadAsset(DropAssetEvent evt, string dir)
	{
		loadAssets.Add(new KeyValuePair<DropAssetEvent, string>(evt, dir));
	}
}
