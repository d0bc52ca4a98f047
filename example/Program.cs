// The host's part that the Unity engine plays in the game: it opens the menu, runs the frames and
// passes on a player's taps and keys, read as commands from standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Load("Menu");
Step();
string line;
while(!PlayerLoop.quit && (line = Console.ReadLine()) != null){
	string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	try {
		switch(w[0]){
			case "key": PlayerLoop.Press(Enum.Parse<KeyCode>(w[1])); break;
			case "wait": Scenes.Run(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
			case "show": case "hide": Scenes.Find(w[1]).SetActive(w[0] == "show"); break;
			case "pref": PlayerPrefs.SetInt(w[1], int.Parse(w[2])); break;
			case "load": Scenes.Load(w[1]); break;
			default: Scenes.Tap(w[0], w[1], w.ElementAtOrDefault(2)); break;
		}
	}
	catch(Exception e){
		Console.WriteLine((e.InnerException ?? e).Message);
		continue;
	}
	Step();
}

// One frame, the scene that a script asked for, then what a player would see.
static void Step(){
	Scenes.Run(0);
	if(PlayerLoop.sceneAsked != null){
		Scenes.Load(PlayerLoop.sceneAsked);
		PlayerLoop.sceneAsked = null;
		Scenes.Run(0);
	}
	foreach(GameObject o in PlayerLoop.objects.Where(o => o.activeSelf)){
		Console.WriteLine(o.name + string.Concat(o.components.Select(Shows)));
	}
	Console.WriteLine("TOTAL_CASH " + PlayerPrefs.GetInt("TOTAL_CASH", 0));
}

static string Shows(Component c){
	return c switch {
		Text t => " text \"" + t.text + "\"",
		Image i => " sprite " + i.sprite?.name,
		Button b => " interactable " + b.interactable,
		Animator a => " CurrentState " + a.GetInteger("CurrentState"),
		FPSPlayer p => " hitPoints " + p.hitPoints,
		_ => ""
	};
}
