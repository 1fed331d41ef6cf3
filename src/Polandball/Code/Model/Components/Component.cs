/*
 * Generic base tying an enum key to three pieces of state: a persistent store, a dictionary of
 * current indices and a map of level arrays, with the two dictionaries supplied by reference from
 * outside. Subclasses implement Update and UpdateModel and call OnEventChange to notify
 * subscribers. UpdateOnStart replays stored entries through UpdateModel, and Reset empties the
 * store before replaying.
 */
using System;
using System.Collections.Generic;
using Polandball.Code.Model.Interfaces;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.Model.XML;
using UnityEngine;

namespace Polandball.Code.Model.Components
{
	public abstract class Component<T,U> : IComponent<T,U> where T:System.IComparable
	{

		private ISaveActions<T,Polandball.Model.XML.XMLPrimitive[]> m_XMLComponenent;

		private Dictionary<T,int> m_indexDictionary;
		private Dictionary<T,U[] > m_mapDictionary;

		public event ChangeDelegate<T> OnChangeEvent;
		public event ChangeDelegate<T> OnSaveEvent;

		public abstract bool Update(T component, int index);
		public abstract bool UpdateModel(T component, int index);


		public Component(ISaveActions<T, Polandball.Model.XML.XMLPrimitive[]> xml)
		{
			SetXMLObject(xml);
		}

		public void SaveXML(T node, int value)
		{
			if(!GetXMLObject().Save(node, value)) {
				Debug.LogError("Can't save component "+node+" at "+value);
			}

		}

		public int LoadNodeXML(T node)
		{
			return GetXMLObject().Load(node);
		}


		public virtual bool UpdateOnStart()
		{

			Polandball.Model.XML.XMLPrimitive[] array = GetXMLObject().LoadAll();
			// A null array fails the load; an empty one succeeds without applying anything.
			if (array != null) {
				foreach (Polandball.Model.XML.XMLPrimitive item in array) {

					// Each stored name must match a member of T; Enum.Parse throws for an unknown
					// name, and any entries already applied stay applied. A parsed value below -1
					// stops the replay with false.
					T key = (T)Enum.Parse(typeof(T), item.Name);

					if (Convert.ToInt32(key) < -1)
					{
						Debug.LogError(item.Name + " does not exist; Check UpdateAttributesOnStart() method from XMLModel.cs" );
						return false;
					}
					UpdateModel(key, item.Index);

				}

			} else {
				Debug.LogError("Attributes null on start; Check UpdateAttributesOnStart() method from XMLModel.cs");
				return false;
			}
			
			return true;

		}

		public void SetXMLObject(ISaveActions<T, Polandball.Model.XML.XMLPrimitive[]> xmlObject)
		{
			this.m_XMLComponenent = xmlObject;
		}

		public ISaveActions<T, Polandball.Model.XML.XMLPrimitive[]> GetXMLObject()
		{
			return m_XMLComponenent;
		}

		public void SetIndexDictionary(Dictionary<T, int> index)
		{
			this.m_indexDictionary = index;
		}
		public void SetMapDictionary(Dictionary<T, U[]> map)
		{
			this.m_mapDictionary = map;
		}

		public Dictionary<T, int> GetIndexDictionary()
		{
			return m_indexDictionary;
		}
		public Dictionary<T, U[]> GetMapDictionary()
		{
			return m_mapDictionary;
		}

		protected void OnEventChange(T component, int index) {
			if(OnChangeEvent != null) {
				OnChangeEvent(component,index);	
			}
		}

		/// <summary>
		/// Whatever remains after DeleteAll is replayed, so the result depends on what the store's
		/// LoadAll returns when empty.
		/// </summary>
		public bool Reset() {
			this.m_XMLComponenent.DeleteAll();
			return this.UpdateOnStart();
		}

	}


}
