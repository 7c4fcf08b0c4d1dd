/*
 * Draws an animated outline rectangle around each selected editor note, keeping one VectorLine per
 * note id in _notes. DrawNote creates and draws a line the first time an id is seen and otherwise
 * hands off to UpdateNote, which refits the rectangle to the note. RemoveNote and Clear destroy
 * the lines and drop them from the map. Update scrolls every line's texture offset each frame.
 */
using UnityEngine;
using Vectrosity;
using System.Collections.Generic;

public class SelectedNoteCanvas : NoteCanvasBase
{
	readonly Dictionary<int, VectorLine> _notes = new Dictionary<int, VectorLine>();

	public override void DrawNote(EditorNote note)
	{
		if (_notes.ContainsKey(note.id)) {
			UpdateNote(note);
		} else {
			var src = CreateSelectNote(note);
			src.Draw();
			_notes[note.id] = src;
		}
	}

	public override void UpdateNote(EditorNote note)
	{
		VectorLine src;
		if (!_notes.TryGetValue(note.id, out src)) return;
		src.MakeRect(GetNoteRect(note));
		src.Draw();
		_notes[note.id] = src;
	}

	public override void RemoveNote(int noteId)
	{
		VectorLine src;
		if (!_notes.TryGetValue(noteId, out src)) return;
		VectorLine.Destroy(ref src);
		_notes.Remove(noteId);
	}

	public override void Clear()
	{
		foreach (var keyValue in _notes) {
			var line = keyValue.Value;
			VectorLine.Destroy(ref line);
		}
		_notes.Clear();
	}

	public override void DrawAll()
	{
		foreach (var keyValue in _notes) {
			keyValue.Value.Draw();
		}
	}

	public void Update()
	{
		foreach (var keyValue in _notes) {
			var line = keyValue.Value;
			// The offset cycles from 0 to 1 twice per second, e.g. at 1.3 s it is 2.6 % 1 = 0.6.
			line.textureOffset = Time.time * 2 % 1;
			line.Draw();
		}
	}

	VectorLine CreateSelectNote(EditorNote note)
	{
		// Five points let MakeRect close the rectangle as one continuous line.
		var line = new VectorLine("selectCell", new Vector2[5], NoteDefines.selectedMaterial, 4, LineType.Continuous, Joins.Fill);
		line.textureScale = 4;
		line.MakeRect(GetNoteRect(note));
		line.drawDepth = 100002;
		line.drawTransform = drawTransform;
		return line;
	}
}
