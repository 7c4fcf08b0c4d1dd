/*
 * Plain data holders for an item's id, parent and time span, a track entry whose eventId defaults
 * to -1, and the play marker's state.
 */
using UnityEngine;

public class ItemData{
	public int itemId;
	public int parentId;
	public float startTime;
	public float endTime;
	public bool isFinish;
	public ClickPointRelativeLinePosition clickPointRelativeLinePosition;
}

public class TrackData{
	public int itemId;
	public float startTime;
	public int eventId = -1;
	
}

public class PlayMarkerData{
	public float currentCell;
	public MouseState mouseState;
}
