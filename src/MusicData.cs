/*
 * Holds one music entry: a file name and a flag for playing it in the menu, plus the ID and
 * enabled flag from DBData; it has no sort order.
 */
using UnityEngine;

public class MusicData : DBData
{
	private string _filename;
	private bool _playInMenu;
	
	public MusicData(int id, bool enabled, string filename, bool playInMenu) : base(id, enabled) {
		_filename = filename;
		_playInMenu = playInMenu;
	}
	
	public string GetFilename() {
		return _filename;
	}
	
	public bool PlayInMenu() {
		return _playInMenu;
	}
}
