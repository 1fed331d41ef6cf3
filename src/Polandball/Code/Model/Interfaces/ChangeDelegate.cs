namespace Polandball.Code.Model.Interfaces
{
	// raised by a component when the value stored under a key changes
	public delegate void ChangeDelegate<T>(T component, int index);
}
