using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// GlobalSettings, the analytics counters and PlayerPrefs are static, so the tests run one at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

// Each test starts as a new install does: nothing saved, every static as declared.
public class Fresh {
	static Dictionary<FieldInfo, object> declared = Snapshot();

	static Dictionary<FieldInfo, object> Snapshot() {
		Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object>();
		foreach ( Type type in new Type[] { typeof(GlobalSettings), typeof(FlurryAndroidEventStuff) } ) {
			foreach ( FieldInfo field in type.GetFields( BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic ) ) {
				values[field] = Copy( field.GetValue( null ) );
			}
		}
		return values;
	}

	static object Copy( object value ) {
		Array array = value as Array;
		return array == null ? value : array.Clone();
	}

	public Fresh() {
		foreach ( KeyValuePair<FieldInfo, object> pair in declared ) {
			pair.Key.SetValue( null, Copy( pair.Value ) );
		}
		PlayerPrefs.DeleteAll();
		GameObject.all.Clear();
	}
}
