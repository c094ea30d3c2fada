/*
 * Keeps its GameObject alive across scene loads and holds one static index shared by every
 * instance.
 */
using System;
using UnityEngine;

[Serializable]
public class Indexer : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
	}

	public virtual void Main()
	{
	}

	/// <summary>
	/// Static, so every instance and scene reads and writes this same value.
	/// </summary>
	[NonSerialized]
	public static int index;
}
