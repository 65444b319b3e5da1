/*
 * Maintains a stack of background tile rows and plays one random background sound. Start builds 20
 * rows of 7 tiles. Each frame, CheckLine destroys every row whose world y is below m_botPos and
 * appends a new row at the next, ever-growing line index, so the count stays at 20. Restart
 * destroys all rows and rebuilds them from index 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackgroundController : MonoBehaviour {

	public GameObject m_backgroundTilePrefab;
	public AudioSource[] m_backgroundSounds;
	private int m_currentLine;
	public int m_currentSoundIndex = 10;
	private List<GameObject> m_backgroundTileLineList = new List<GameObject>();
	private Vector3 m_rootPoint;
	
	public Transform m_botPos;

	void Start()
	{
		m_rootPoint = new Vector3(-4.6f, -8.8f, 2);
		
		for(int i = 0; i < 20; i++)
		{
			GenerateBackgroundLine(m_currentLine);
			m_currentLine++;
		}
		
		PlayRandomSound();
	}

	public void StopAllBackgroundSound()
	{
		m_currentSoundIndex = 100;
		for(int i = 0; i < m_backgroundSounds.Length; i++)
		{
			m_backgroundSounds[i].Stop();
		}
	}

	public void PlayRandomSound()
	{
		int lIndex = Random.Range (0, m_backgroundSounds.Length);
		// A repeated draw leaves everything as it is, so the current sound is not restarted.
		if (lIndex != this.m_currentSoundIndex) {
			this.m_currentSoundIndex = lIndex;
			for(int i = 0; i < m_backgroundSounds.Length; i++)
			{
				if(i != lIndex)
				{
					m_backgroundSounds[i].Stop();
				}
				else
				{
					m_backgroundSounds[i].Play();
				}
			}
		}
	}

	void Update () {
		CheckLine();
	}

	void GenerateBackgroundLine(int pLine)
	{
		GameObject lBackgroundLine = new GameObject();
		lBackgroundLine.name = "Line " + pLine;
		lBackgroundLine.transform.parent = this.transform;
		lBackgroundLine.transform.position = new Vector3(0, m_rootPoint.y + (pLine * 1.6f) , 10);
		
		for(int i = 0; i < 7; i ++)
		{
			GameObject tileIns = GameObject.Instantiate(m_backgroundTilePrefab) as GameObject;
			tileIns.transform.parent = lBackgroundLine.transform;
			// Tiles run from x -4.6 to 5.0 in steps of 1.6.
			Vector3 lLocalPos = new Vector3(m_rootPoint.x + (i * 1.6f), 0, 0);
			tileIns.transform.localPosition = lLocalPos;
		}
		m_backgroundTileLineList.Add(lBackgroundLine);
	}
	
	void CheckLine()
	{
		int i = 0;
		while(i < m_backgroundTileLineList.Count)
		{
			GameObject tilesLine = m_backgroundTileLineList[i];
			if(tilesLine.transform.position.y < m_botPos.position.y)
			{
				// Removal shifts the next row into slot i, so i is not advanced, and the row
				// appended below is checked in this same pass.
				m_backgroundTileLineList.Remove(tilesLine);
				Destroy(tilesLine) ;
				GenerateBackgroundLine(m_currentLine);
				m_currentLine ++;
			}
			else
			{
				i++;
			}
			
		}
	}

	public void Restart()
	{
		m_currentLine = 0;
		for(int i = this.m_backgroundTileLineList.Count - 1 ; i >= 0 ; i --)
		{
			GameObject tilesLine = m_backgroundTileLineList[i];
			m_backgroundTileLineList.Remove(tilesLine);
			Destroy(tilesLine) ;
		}

		for(int i = 0; i < 20; i++)
		{
			GenerateBackgroundLine(m_currentLine);
			m_currentLine++;
		}
	}
}
