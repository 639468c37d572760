/*
 * Holds a resolution step's kind, quantity and source; only subclasses can set the protected
 * fields, which otherwise stay Instant, 0 and null.
 */
using System;
using UnityEngine;

public class ResolveAction
{
	public enum ActionType
	{
		Instant = 0,
		DieSelect = 1,
		MonsterSelect = 2
	}

	protected ActionType type;
	protected int qty;
	protected object source;

	public ResolveAction ()
	{
	}

	public ActionType Type
	{
		get { return type; }
	}

	public int QTY
	{
		get { return qty; }
	}

	public object Source
	{
		get { return source; }
	}
}
