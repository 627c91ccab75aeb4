// Stand-in for the Simple Waypoint System asset: waypoint paths and the movers that follow them.
using UnityEngine;

namespace SWS
{
	/// <summary>
	/// A path: its waypoints in order.
	/// </summary>
	public class PathManager : MonoBehaviour
	{
		public Transform[] waypoints;
	}

	/// <summary>
	/// Moves its object along a path at a constant speed, forwards or in reverse.
	/// </summary>
	public class splineMove : MonoBehaviour
	{
		public PathManager pathContainer;
		public int currentPoint;
		public int startPoint;
		public bool reverse;
		public bool moveToPath;
		public float speed = 2;

		bool moving;
		bool paused;
		float pauseTime;
		int target;

		void Start()
		{
			Begin();
		}

		public void StartMove()
		{
			paused = false;
			Begin();
		}

		public void Stop()
		{
			moving = false;
			paused = false;
		}

		public void Pause(float seconds)
		{
			paused = true;
			pauseTime = seconds;
		}

		public void Resume()
		{
			paused = false;
		}

		void Begin()
		{
			moving = false;
			if (pathContainer == null || pathContainer.waypoints == null || pathContainer.waypoints.Length == 0)
				return;
			int start = System.Math.Clamp(startPoint, 0, pathContainer.waypoints.Length - 1);
			moving = true;
			if (moveToPath)
			{
				target = start;
				return;
			}
			transform.position = pathContainer.waypoints[start].position;
			Arrive(start);
		}

		void Arrive(int index)
		{
			currentPoint = index;
			target = reverse ? index - 1 : index + 1;
			if (target < 0 || target >= pathContainer.waypoints.Length)
				moving = false;
		}

		void Update()
		{
			if (!moving)
				return;
			if (paused)
			{
				if (pauseTime <= 0)
					return;
				pauseTime -= Time.deltaTime;
				if (pauseTime > 0)
					return;
				paused = false;
			}
			float step = speed * Time.deltaTime;
			while (moving && step > 0)
			{
				Vector3 to = pathContainer.waypoints[target].position;
				float distance = Vector3.Distance(transform.position, to);
				if (distance <= step)
				{
					transform.position = to;
					step -= distance;
					Arrive(target);
				}
				else
				{
					transform.position += (to - transform.position) / distance * step;
					step = 0;
				}
			}
		}
	}

	/// <summary>
	/// Sends its NavMeshAgent to each waypoint of its path in turn, looping.
	/// </summary>
	public class navMove : MonoBehaviour
	{
		public PathManager pathContainer;
		public int currentPoint;

		UnityEngine.AI.NavMeshAgent agent;
		bool sent;

		void Update()
		{
			if (pathContainer == null || pathContainer.waypoints == null || pathContainer.waypoints.Length == 0)
				return;
			if (agent == null)
				agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
			if (agent == null)
				return;
			if (currentPoint < 0 || currentPoint >= pathContainer.waypoints.Length)
			{
				currentPoint = 0;
				sent = false;
			}
			if (Vector3.Distance(transform.position, pathContainer.waypoints[currentPoint].position) < 0.5f)
			{
				currentPoint = (currentPoint + 1) % pathContainer.waypoints.Length;
				sent = false;
			}
			if (!sent)
			{
				agent.SetDestination(pathContainer.waypoints[currentPoint].position);
				sent = true;
			}
		}
	}
}
