using System.Collections.Generic;

namespace Polandball.Code.Model.Interfaces
{
	/// <summary>
	/// A persisted model part: T is the key, U the option kept per index.
	/// </summary>
	public interface IComponent<T, U>
	{
		event ChangeDelegate<T> OnChangeEvent;

		bool Update(T component, int index);
		void SaveXML(T node, int value);
		int LoadNodeXML(T node);
		bool UpdateOnStart();
		bool Reset();

		void SetIndexDictionary(Dictionary<T, int> index);
		void SetMapDictionary(Dictionary<T, U[]> map);
	}
}
