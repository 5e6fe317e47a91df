/*
 * Holds inspector-set arrays of seqModel, roadBlock and roadModel entries plus one blockit
 * reference; those three entry classes declare no fields.
 */
using System;
using UnityEngine;

[Serializable]
public class tieModels : MonoBehaviour
{
	public seqModel[] seqModels;
	public roadBlock[] roadBlocks;
	public roadModel[] roadModels;
	public blockit tieBlocks;
}

[Serializable]
public class seqModel
{
}

[Serializable]
public class roadBlock
{
}

[Serializable]
public class roadModel
{
}
