using System.Collections.Generic;
using UnityEngine;

namespace ComponentEngine
{
	/// <summary>
	/// One unit of a scene: its GameObject, its components, and the Yarn on which its actions and
	/// affairs are scheduled.
	/// </summary>
	public class DomeUnitCore : DomeComponentManager
	{
		public int iRealId;
		public int iLevel;
		public CombatPartComponent CombatPart = new CombatPartComponent();
		public PositionComponent Position;
		public ActionComponent Action = new ActionComponent();
		public Queue<AttackData> AttackQueue = new Queue<AttackData>();
		public AIComponent AI;
		public GameObject BaseGameObject;
		public CharacterController Controller;
		public YarnFabric Yarn = new YarnFabric();

		public DomeUnitCore(int realId, GameObject gameObject)
		{
			iRealId = realId;
			BaseGameObject = gameObject;
			Controller = gameObject.GetComponent<CharacterController>();
			Position = new PositionComponent(this);
		}

		public Transform Transform
		{
			get { return BaseGameObject.transform; }
		}

		/// <summary>
		/// Ends the action at the current scene frame.
		/// </summary>
		public void FinishAction(ActionBase action)
		{
			DomeSceneCore scene = DomeSceneCore.Instance;
			Yarn.FinishAction(action.iBeginFrameno, action);
			action.iEndFrameno = scene.iFrameno;
			action.Finish(scene, scene.iFrameno, false);
		}
	}
}
