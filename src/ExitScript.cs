/*
 * Pause menu: Escape or OnExit shows the exit groups and sets Time.timeScale to 0, which stops the
 * timeScale-checked updates in ControlGame and MotoScript. OnContinue hides the groups and resumes
 * at 1. The other handlers open links or quit.
 */
using UnityEngine;

public partial class ExitScript : MonoBehaviour {
	public string link;

	public virtual void Update(){
		if (Input.GetKeyDown(KeyCode.Escape))
			OnExit();
	}

	public virtual void OnExit(){
		HandleGroups("ExitPanel",true);
		HandleGroups("ContinueExit",true);
		HandleGroups("MoreGamesExit",true);
		HandleGroups("QuitExit",true);
		HandleGroups("newGameExit",true);
		Time.timeScale = 0;
	}

	public virtual void OnContinue(){
		HandleGroups("ExitPanel",false);
		HandleGroups("ContinueExit",false);
		HandleGroups("MoreGamesExit",false);
		HandleGroups("QuitExit",false);
		HandleGroups("newGameExit",false);
		Time.timeScale = 1;
	}

	public virtual void OnMoreGames(){
		Application.OpenURL("market://search?q=pub:DalvaTra");
	}

	public virtual void OnImageExit(){
		Application.OpenURL(link);
	}

	public virtual void OnQuit(){
		Application.Quit();
	}

	public virtual void Main(){
		DontDestroyOnLoad(this);
	}
}
