/*
 * Base for per-frame GUI items; the default doGui draws nothing and returns false.
 */
using UnityEngine;

public class ShowNumber
{
	public virtual bool doGui()
	{
		
		return false;
	}
}
