/*
 * Holds a loaded AssetBundle together with a reference count that starts at zero.
 */
using UnityEngine;

public class AssetBundleInfo
{
	public AssetBundle m_AssetBundle;
	public int m_ReferencedCount;

	public AssetBundleInfo(AssetBundle assetBundle)
	{
		m_AssetBundle = assetBundle;
		m_ReferencedCount = 0;
	}
}
