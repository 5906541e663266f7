/*
 * Declares callback contracts for unit changes, message frame prepacking, scene fixed update,
 * update and GUI, and unit added, died, revived and removed notices.
 */
namespace ComponentEngine
{
	public delegate void DomeChangeEvent (bool enter, DomeUnitCore unit, int event_id);

	/// <summary>
	/// Unlike the other interfaces here, this one does not extend DomeInterface.
	/// </summary>
	public interface DomeMessageFrameEvent
	{
		void Prepack (DomeMessageFrameBase frame_data, object stack_data);
	}

	public interface DomeSceneFixedUpdateEvent : DomeInterface
	{
		void FixedUpdated (DomeSceneCore scene);
	}

	public interface DomeSceneRenderUIEvent : DomeInterface
	{
		void OnGUI (DomeSceneCore scene);
	}

	public interface DomeSceneUpdateEvent : DomeInterface
	{
		void Updated (DomeSceneCore scene);
	}

	/// <summary>
	/// The unit notices pass the affected unit together with the scene, which the parameter calls
	/// unitManager.
	/// </summary>
	public interface DomeUnitAddedEvent : DomeInterface
	{
		void UnitAdded (DomeUnitCore unit, DomeSceneCore unitManager);
	}

	public interface DomeUnitDiedEvent : DomeInterface
	{
		void UnitDied (DomeUnitCore unit, DomeSceneCore unitManager);
	}

	public interface DomeUnitReliveEvent : DomeInterface
	{
		void UnitRelive (DomeUnitCore unit, DomeSceneCore unitManager);
	}

	public interface DomeUnitRemovedEvent : DomeInterface
	{
		void UnitRemoved (DomeUnitCore unit, DomeSceneCore unitManager);
	}
}
