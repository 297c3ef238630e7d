/*
 * Runs a one-shot timeline: the attached audio plays at 170 s, the particle system starts at 180 s
 * and stops at 420 s.
 */
using UnityEngine;
using System.Collections;

public class CreateNaturalEvent : MonoBehaviour
{
	
	public IEnumerator Start ()
	{
	yield return new WaitForSeconds(170);
	
	audio.Play();
		
	yield return new WaitForSeconds(10);
		
	NebulaPlay();
		
	yield return new WaitForSeconds(240);
		
	NebulaStop();
		
	
	
	
	}
	
	public void NebulaPlay()
	{
	particleSystem.Play();
	
	}
	
	public void NebulaStop()
	{
	particleSystem.Stop();
	
	}
}
