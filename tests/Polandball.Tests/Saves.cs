using System;
using System.IO;
using Xunit;

// the game keeps its progress in static PlayerPrefs, so tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Polandball.Tests
{
	/// <summary>
	/// Points the saved data at a new empty folder for each test.
	/// </summary>
	public abstract class Saves : IDisposable
	{
		protected readonly string m_dataPath;

		protected Saves()
		{
			m_dataPath = Path.Combine(Path.GetTempPath(), "polandball-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(m_dataPath);
			Environment.SetEnvironmentVariable("POLANDBALL_DATA", m_dataPath);
		}

		public virtual void Dispose()
		{
			Directory.Delete(m_dataPath, true);
		}
	}
}
