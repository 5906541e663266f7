/*
 * Plain data for one spawn: the template, position and facing, refresh timing, the event, AI and
 * patrol texts, and a boss flag.
 */
using UnityEngine;

/// <summary>
/// One spawn entry of ti_scene_guaiwu.dat.
/// </summary>
public class SceneMonster
{
	public int iMonster;
	public int iPartition;
	public int iTemplateId;
	public int iSerialNumber;
	public string strName;
	public Vector3 bornPos;
	public Vector3 dir;
	public int iRefreshTime;
	public float iRefreshInter;
	public string strEvent;
	public string strAiScript;
	public string strPatrol;
	public bool isPartitionBoss;
}
