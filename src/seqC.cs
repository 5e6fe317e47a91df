/*
 * Declares serializable classes that hold fields only and have no methods. seq groups Vector2
 * sequences, object arrays, bensaAsema entries pairing an object with a Vector3, and a tieTN.
 * talletettavat gathers integer indices and seeds, a Vector3 and a float.
 */
using System;
using UnityEngine;

[Serializable]
public class blockC
{
	public GameObject bGameObj;

	public float suunta;

	public Vector2 koko;

	public GameObject[] esineet;

	public int esineLkm;

	public bool gate;
}

[Serializable]
public class bensaAsema
{
	public GameObject bObject;

	public Vector3 paikka;
}

[Serializable]
public class model
{
	public int[] models;
}

[Serializable]
public class seq
{
	public Vector2[] tieSeq;

	public int lkm;

	public GameObject[] maamerkki;

	public bensaAsema[] gasStation;

	public GameObject[] portti;

	public GameObject[] puu;

	public GameObject[] korkeat;

	public tieTN tn;
}

[Serializable]
public class tuleva
{
	public int index;

	public int jaljella;
}

[Serializable]
public class talletettavat
{
	public int lkmIndSave;

	public int seqIndSave;

	public int seedSave;

	public int seedLkmSave;

	public int pSeedSave;

	public int pSeedLkmSave;

	public int kaannytty;

	public int mutka_lkm;

	public Vector3 saveAutopaikka;

	public float suuntaSave;
}

/// <summary>
/// This class has no members, so a seq's tn carries no data.
/// </summary>
[Serializable]
public class tieTN
{
}
