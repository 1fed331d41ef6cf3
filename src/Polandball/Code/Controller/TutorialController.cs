/*
 * Pages through a list of tutorial GameObjects, activating one page and deactivating the previous
 * one, and raises an event on close. Pages must be added with AddTutorial in the order of the
 * TUTORIALS values, because that value is used as the list index.
 */
using UnityEngine;
using Polandball.Code.Model.Taxonomy;
using System.Collections.Generic;

namespace Polandball.Code.Controller
{
	public class TutorialController
	{
		public delegate void TutorialClose();

		public event TutorialClose OnTutorialClose;

		List<GameObject> m_TutorialList;

		GameTaxonomy.TUTORIALS m_CurrentTutorial;
		int m_menuType;

		float m_PageStartTime,
		m_TutorialStartTime;

		public TutorialController ()
		{
			m_TutorialList = new List<GameObject>(9);
		}

		public void Show()
		{
			m_PageStartTime = Time.time;
			m_TutorialStartTime = Time.time;
			// Resets to the first page index without changing which objects are active.
			m_CurrentTutorial = GameTaxonomy.TUTORIALS.TUTORIAL_1;


		}

		public void Close()
		{
			// Closing empties the list, so pages must be added again before the next use.
			m_TutorialList.Clear();
			if(OnTutorialClose != null)
			{
				OnTutorialClose();
			}
		}

		public void SetMenuType(int setMenuType)
		{
			m_menuType = setMenuType;
		}

		public int GetMenuType()
		{
			return m_menuType;
		}

		public void NextTutorial()
		{
			int current = (int)m_CurrentTutorial;
			int next = current + 1;
			// Stepping stops at the last added page, so Next on the final page does nothing.
			if(next >= m_TutorialList.Count || current == next)
			{
				return;
			}
			m_TutorialList[next].SetActive(true);
			m_TutorialList[current].SetActive(false);
			m_PageStartTime = Time.time;
			m_CurrentTutorial = (GameTaxonomy.TUTORIALS)next;
		}

		public void PreviousTutorial()
		{
			int current = (int)m_CurrentTutorial;
			int previous = current - 1;
			if(previous < 0 || current == previous)
			{
				return;
			}
			m_TutorialList[previous].SetActive(true);
			m_TutorialList[current].SetActive(false);
			m_PageStartTime = Time.time;
			m_CurrentTutorial = (GameTaxonomy.TUTORIALS)previous;
		}

		public void ShowTutorial(GameTaxonomy.TUTORIALS tutorial)
		{

			if(m_CurrentTutorial != tutorial)
			{
				// The target page is activated before the current one is hidden; an index beyond
				// the added pages makes the list indexer throw.
				m_TutorialList[(int)tutorial].SetActive(true);
				m_TutorialList[(int)m_CurrentTutorial].SetActive(false);
				m_PageStartTime = Time.time;
				m_CurrentTutorial = tutorial;
			}
		}

		public void AddTutorial(GameObject tutorial)
		{
			m_TutorialList.Add(tutorial);
		}
	}
}
