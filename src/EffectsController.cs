/*
 * Holds inspector-wired play and stop callbacks for an effect and tracks whether it is running; on
 * Start it moves every child particle renderer onto one sorting layer.
 */
using UnityEngine;

public class EffectsController : MonoBehaviour
{

	#region FIELD!

	[SerializeField]
	private UnityEngine.Events.UnityEvent play;
	[SerializeField]
	private UnityEngine.Events.UnityEvent stop;

	/// <summary>
	/// Set by Play and cleared by Stop, so overriding subclasses can read it.
	/// </summary>
	protected bool isRunning = false;

	#endregion

	#region INTERFACE!

	public string sortingLayerName = "Explosion";

	#endregion

	public EffectsController ()
	{
	}
		
	public void Start ()
	{
		ParticleRenderer[] lstParticleRenderer = GetComponentsInChildren<ParticleRenderer> ();
		foreach (ParticleRenderer p in lstParticleRenderer) {
			p.sortingLayerName = sortingLayerName;
		}
	}

	#region CONTROLLER!

	public virtual void Play ()
	{
		isRunning = true;
		play.Invoke ();
	}

	public virtual void Stop ()
	{
		isRunning = false;
		stop.Invoke ();
	}

	#endregion 
}
