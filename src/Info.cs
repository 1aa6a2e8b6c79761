/*
 * Shows whether an object is active by swapping materials. Materials[0] marks inactive and
 * Materials[1] marks active, applied to each BodyPart renderer when SantaOrSatana is set,
 * otherwise to its own renderer.
 */
using UnityEngine;

public class Info : MonoBehaviour 
{
	public int Type;
	public int Attak_Type;
	public float Attak_Distanse;
	public float Stoping_Distanse;
	public bool Activate;
	public Material[] Materials;
	public int Patron = 0;
	public bool Empty = false;
	public bool SantaOrSatana;
	public GameObject[] BodyPart;
	public bool Moda;
	public GameObject ModaAdd;
	public GameObject StartBuff;

	void Start()
	{
		// Any error, such as no renderer or an empty array, is ignored and the material is left as
		// it was.
		try
		{
			GetComponent<Renderer>().material = Materials[0];
		}
		catch
		{
		}
	}

	public void ActivateF()
	{
		Activate = true;
		if (SantaOrSatana)
		{
			for (int i = 0; i < BodyPart.Length; i ++)
			{
				BodyPart[i].GetComponent<Renderer>().material = Materials[1];
			}
		}
		else
		{
			GetComponent<Renderer>().material = Materials[1];
		}
	}

	public void DeActivateF()
	{
		Activate = false;
		if (SantaOrSatana)
		{
			for (int i = 0; i < BodyPart.Length; i ++)
			{
				BodyPart[i].GetComponent<Renderer>().material = Materials[0];
			}
		}
		else
		{
			GetComponent<Renderer>().material = Materials[0];
		}
	}
}
