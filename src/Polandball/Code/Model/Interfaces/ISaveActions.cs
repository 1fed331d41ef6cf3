namespace Polandball.Code.Model.Interfaces
{
	/// <summary>
	/// Persistence of one kind of player data: T is the key, U what LoadAll and Get give back.
	/// </summary>
	public interface ISaveActions<T, U>
	{
		bool Save(T node, int value);
		int Load(T node);
		U LoadAll();
		U Get();
		void DeleteAll();
		void MandatoryFileCheck();
	}
}
