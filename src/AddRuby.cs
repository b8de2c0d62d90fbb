/*
 * Adds the given amount to the RUBY count held by the Prefs component on the MainManager-tagged
 * object, then refreshes its text.
 */
using UnityEngine;

public class AddRuby : MonoBehaviour {
    Prefs pf;

    // Use this for initialization
    public void Start () {
        pf = GameObject.FindWithTag("MainManager").GetComponent<Prefs>();
    }
	
	public void Addruby (int a) {
        pf.CountPlus("RUBY", a);
        pf.RubyTextUpdate();
    }
}
