// Replacement for the Qarth framework (save data): dirty marks, and one JSON file per data class (Newtonsoft.Json).
using System;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace Qarth
{
	public class DataDirtyRecorder
	{
		// Bumped by every change to any save data; autosave compares it with the count at its last save.
		internal static int s_ChangeCount;
		internal bool dirty;
	}

	public class DataDirtyHandler
	{
		[JsonIgnore]
		protected DataDirtyRecorder m_Recorder;

		public void SetDirtyRecorder(DataDirtyRecorder recorder)
		{
			m_Recorder = recorder;
		}

		public void SetDataDirty()
		{
			DataDirtyRecorder.s_ChangeCount++;
			if (m_Recorder != null)
			{
				m_Recorder.dirty = true;
			}
		}

		public void ResetDataDirty()
		{
			if (m_Recorder != null)
			{
				m_Recorder.dirty = false;
			}
		}
	}

	public abstract class IDataClass : DataDirtyHandler
	{
		public virtual void InitWithEmptyData()
		{
		}

		public virtual void OnDataLoadFinish()
		{
		}
	}

	public class DataClassHandler<T> where T : IDataClass, new()
	{
		protected static T m_Data;
		static bool s_AutoSave;
		static int s_SavedCount = -1;

		public static T data
		{
			get { return m_Data; }
		}

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, typeof(T).Name + ".json"); }
		}

		// From <persistentDataPath>/<T>.json when it exists (then OnDataLoadFinish), else fresh data (InitWithEmptyData).
		public static void Load()
		{
			m_Data = null;
			string path = FilePath;
			if (File.Exists(path))
			{
				try
				{
					m_Data = JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
				}
				catch (Exception e)
				{
					Log.e("Save file unreadable, starting fresh: " + path + " " + e.Message);
					m_Data = null;
				}
			}
			if (m_Data != null)
			{
				m_Data.OnDataLoadFinish();
				s_SavedCount = DataDirtyRecorder.s_ChangeCount;
			}
			else
			{
				m_Data = new T();
				m_Data.InitWithEmptyData();
			}
		}

		public static void Save()
		{
			if (m_Data == null)
			{
				return;
			}
			string path = FilePath;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, JsonConvert.SerializeObject(m_Data, Formatting.Indented));
			s_SavedCount = DataDirtyRecorder.s_ChangeCount;
			m_Data.ResetDataDirty();
		}

		// Saves at the end of any frame after a change, and when the application quits.
		public static void EnableAutoSave()
		{
			if (s_AutoSave)
			{
				return;
			}
			s_AutoSave = true;
			EngineLoop.postUpdate += SaveIfChanged;
			Application.quitting += Save;
		}

		static void SaveIfChanged()
		{
			if (s_SavedCount != DataDirtyRecorder.s_ChangeCount)
			{
				Save();
			}
		}
	}
}
