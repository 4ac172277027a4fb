/*
 * An empty component; its only member is a constructor that does nothing.
 */
using UnityEngine;

public class RattingDownloadObject : MonoBehaviour {	
	public RattingDownloadObject ()
	{
	
	}
}
