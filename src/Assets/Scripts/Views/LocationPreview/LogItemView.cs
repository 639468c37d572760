/*
 * Exposes one text label for a log entry; no logic.
 */
using UnityEngine;

public class LogItemView : MonoBehaviour 
{
	public SpriteText textLabel;
}
