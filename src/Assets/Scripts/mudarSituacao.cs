/*
 * Copies one integer, situacao, into sixteen SetoresManager references and has each of them run
 * RegistrarNosSetoresFinal. This happens first in Start and once more three seconds later from a
 * coroutine. Both passes handle the sixteen fields in the same order, and every field must be
 * assigned, since each is used with no null check. Nothing is kept between the two passes except
 * the field values, so the second pass reads situacao afresh.
 */
using UnityEngine;
using System.Collections;

public class mudarSituacao : MonoBehaviour {

	/// <summary>
	/// Value written to every city's Situacao. It is read at each pass and not cached, so a change
	/// made before the delayed pass is what the second pass spreads.
	/// </summary>
	public int situacao;
	public SetoresManager cidade1;
	public SetoresManager cidade2;
	public SetoresManager cidade3;
	public SetoresManager cidade4;
	public SetoresManager cidade5;
	public SetoresManager cidade6;
	public SetoresManager cidade7;
	public SetoresManager cidade8;
	public SetoresManager cidade9;
	public SetoresManager cidade10;
	public SetoresManager cidade11;
	public SetoresManager cidade12;
	public SetoresManager cidade13;
	public SetoresManager cidade14;
	public SetoresManager cidade15;
	public SetoresManager cidade16;
	// Use this for initialization
	void Start () {
	
		// Situacao is set before RegistrarNosSetoresFinal on each city, so the registration call
		// sees the new value.
		cidade1.Situacao = situacao;
		cidade1.RegistrarNosSetoresFinal ();
		cidade2.Situacao = situacao;
		cidade2.RegistrarNosSetoresFinal ();
		cidade3.Situacao = situacao;
		cidade3.RegistrarNosSetoresFinal ();
		cidade4.Situacao = situacao;
		cidade4.RegistrarNosSetoresFinal ();
		cidade5.Situacao = situacao;
		cidade5.RegistrarNosSetoresFinal ();
		cidade6.Situacao = situacao;
		cidade6.RegistrarNosSetoresFinal ();
		cidade7.Situacao = situacao;
		cidade7.RegistrarNosSetoresFinal ();
		cidade8.Situacao = situacao;
		cidade8.RegistrarNosSetoresFinal ();
		cidade9.Situacao = situacao;
		cidade9.RegistrarNosSetoresFinal ();
		cidade10.Situacao = situacao;
		cidade10.RegistrarNosSetoresFinal ();
		cidade11.Situacao = situacao;
		cidade11.RegistrarNosSetoresFinal ();
		cidade12.Situacao = situacao;
		cidade12.RegistrarNosSetoresFinal ();
		cidade13.Situacao = situacao;
		cidade13.RegistrarNosSetoresFinal ();
		cidade14.Situacao = situacao;
		cidade14.RegistrarNosSetoresFinal ();
		cidade15.Situacao = situacao;
		cidade15.RegistrarNosSetoresFinal ();
		cidade16.Situacao = situacao;
		cidade16.RegistrarNosSetoresFinal ();

		// Runs the whole assign-and-register pass a second time, once, after three seconds.
		StartCoroutine (mudarDenovo ());
	
	}
	
	IEnumerator mudarDenovo ()
	{
	// Waits three seconds of scaled game time before repeating, and nothing loops after this.
	yield return new WaitForSeconds(3);
		cidade1.Situacao = situacao;
		cidade1.RegistrarNosSetoresFinal ();
		cidade2.Situacao = situacao;
		cidade2.RegistrarNosSetoresFinal ();
		cidade3.Situacao = situacao;
		cidade3.RegistrarNosSetoresFinal ();
		cidade4.Situacao = situacao;
		cidade4.RegistrarNosSetoresFinal ();
		cidade5.Situacao = situacao;
		cidade5.RegistrarNosSetoresFinal ();
		cidade6.Situacao = situacao;
		cidade6.RegistrarNosSetoresFinal ();
		cidade7.Situacao = situacao;
		cidade7.RegistrarNosSetoresFinal ();
		cidade8.Situacao = situacao;
		cidade8.RegistrarNosSetoresFinal ();
		cidade9.Situacao = situacao;
		cidade9.RegistrarNosSetoresFinal ();
		cidade10.Situacao = situacao;
		cidade10.RegistrarNosSetoresFinal ();
		cidade11.Situacao = situacao;
		cidade11.RegistrarNosSetoresFinal ();
		cidade12.Situacao = situacao;
		cidade12.RegistrarNosSetoresFinal ();
		cidade13.Situacao = situacao;
		cidade13.RegistrarNosSetoresFinal ();
		cidade14.Situacao = situacao;
		cidade14.RegistrarNosSetoresFinal ();
		cidade15.Situacao = situacao;
		cidade15.RegistrarNosSetoresFinal ();
		cidade16.Situacao = situacao;
		cidade16.RegistrarNosSetoresFinal ();

	}
}
