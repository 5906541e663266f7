using UnityEngine;

namespace ComponentEngine
{
	/// <summary>
	/// A path from one point to another over a duration, lifted by a parabola of the given peak
	/// height, read at Time.time.
	/// </summary>
	public class CurveHelper
	{
		private float start_time;
		private float duration;
		private Vector3 from;
		private Vector3 to;
		private float height;
		private Vector3 last_point;

		public CurveHelper(float start_time, float duration, Vector3 from, Vector3 to, float height)
		{
			this.start_time = start_time;
			this.duration = duration;
			this.from = from;
			this.to = to;
			this.height = height;
			last_point = from;
		}

		public Vector3 Point
		{
			get
			{
				float t = duration > 0 ? Mathf.Min(1f, Mathf.Max(0f, (Time.time - start_time) / duration)) : 1f;
				Vector3 point = from + (to - from) * t;
				point.y += height * 4f * t * (1f - t);
				return point;
			}
		}

		/// <summary>
		/// The displacement since the last read; the first read counts from the start point.
		/// </summary>
		public Vector3 Velocity
		{
			get
			{
				Vector3 point = Point;
				Vector3 velocity = point - last_point;
				last_point = point;
				return velocity;
			}
		}

		public bool IsDone
		{
			get { return Time.time - start_time >= duration; }
		}
	}
}
