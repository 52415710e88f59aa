// Does Unity's part for the menu scene on the stand-in engine: loads the scene, runs its frames and passes on
// button presses typed on standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class MenuScene
{
	/// <summary>
	/// Closes any open scene, then builds what the menu scene holds: each script on an object of its own, every
	/// public reference field filled with a new object named after the field.
	/// </summary>
	public static MenuManager_Bus Load()
	{
		PlayerLoop.Close();
		MenuManager_Bus menu = Wire<MenuManager_Bus>(0);
		// Make gives a bare GameObject for this field, so a Button is added here for
		// GetComponent<Button> to find.
		menu.StoreButton.AddComponent<Button>();
		menu.SignTxt.text = "Sign In";
		// New GameObjects start active, so the popup and the exit dialog are hidden before the
		// first frame wakes the scene.
		menu.DiscountPopUpObj.SetActive(false);
		menu.mg_exitGame.SetActive(false);
		VehicleSelectionHandler vehicles = Wire<VehicleSelectionHandler>(8);
		// The handler gets the menu's own Play image and sprite in place of the ones Make built,
		// so both scripts change the same image.
		vehicles.mImg_btnPlay = menu.mImg_btnPlay;
		vehicles.msprite_playOn = menu.msprite_playOn;
		Wire<LevelLockCheck>(15);
		Wire<ThemeLevelControl>(15);
		Wire<SoundManager>(0);
		Wire<AdsManager>(0).isDiscountOn = true;
		Wire<PlayGameServicesHandler>(0);
		return menu;
	}

	/// <summary>
	/// Puts a new T on a GameObject of its own and fills every public instance field of a reference
	/// type through Make; value-type fields keep their defaults. count is the length given to array
	/// fields, so Wire&lt;VehicleSelectionHandler&gt;(8) fills mg_buses with eight objects,
	/// mg_buses0 to mg_buses7. AddComponent only queues the behaviour, so its Awake and OnEnable
	/// run on the next frame, after these fields are set.
	/// </summary>
	static T Wire<T>(int count) where T : MonoBehaviour, new()
	{
		T script = new GameObject(typeof(T).Name).AddComponent<T>();
		foreach(FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !f.FieldType.IsValueType))
		{
			field.SetValue(script, Make(field.FieldType, field.Name, count));
		}
		return script;
	}

	/// <summary>
	/// Arrays get count elements, each built with count 0 and named after the field plus its index,
	/// such as mg_locks3. Sprite and AudioClip are plain classes here and need no GameObject. Any
	/// other type gets a GameObject named after the field: a GameObject or Transform field takes
	/// that object or its transform, and any other type is added to it as a component.
	/// </summary>
	static object Make(Type type, string name, int count)
	{
		if(type.IsArray)
		{
			Array array = Array.CreateInstance(type.GetElementType(), count);
			for(int i = 0; i < count; i++)
			{
				array.SetValue(Make(type.GetElementType(), name + i, 0), i);
			}
			return array;
		}
		if(type == typeof(Sprite))
		{
			return new Sprite { name = name };
		}
		if(type == typeof(AudioClip))
		{
			return new AudioClip { name = name };
		}
		GameObject holder = new GameObject(name);
		if(type == typeof(GameObject))
		{
			return holder;
		}
		if(type == typeof(Transform))
		{
			return holder.transform;
		}
		// The component type is known only at run time, so the generic AddComponent is closed over
		// it by reflection.
		return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(holder, null);
	}

	static void Main()
	{
		MenuManager_Bus menu = Load();
		PlayerLoop.Run(1);
		Status(menu);
		string line;
		while((line = Console.ReadLine()) != null)
		{
			// The count of 2 keeps the rest of the line as one word, so a command carries at most
			// one string argument: "InputUI Play" calls InputUI with Play.
			string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0)
			{
				continue;
			}
			if(words[0] == "wait")
			{
				PlayerLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			}
			else if(words[0] == "show")
			{
				Show(menu);
			}
			else
			{
				// As a button's OnClick does: a public method of the menu, with its string argument if it has one.
				MethodInfo method = typeof(MenuManager_Bus).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == words[0] && m.GetParameters().Length == words.Length - 1);
				if(method == null)
				{
					Console.WriteLine("MenuManager_Bus has no public method " + words[0] + " taking " + (words.Length - 1) + " argument(s)");
				}
				else
				{
					method.Invoke(menu, words.Skip(1).ToArray());
				}
			}
			// Every command is followed by one second, thirty frames, before the status line.
			PlayerLoop.Run(1);
			Status(menu);
		}
	}

	static void Status(MenuManager_Bus menu)
	{
		Console.WriteLine("state " + StaticVariables.enum_menuState + " | money " + menu.mText_moneyValue.text + " | experience " + menu.mText_expValue.text
			+ " | bus " + VehicleSelectionHandler.staticscript_VehicleSelect.mi_busNumber + " | theme " + StaticVariables.sv_sthemeSelected
			+ " | level slider " + menu.mscript_swipeControl.currentValue);
	}

	static void Show(MenuManager_Bus menu)
	{
		foreach(FieldInfo field in typeof(MenuManager_Bus).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object value = field.GetValue(menu);
			string shown = value switch
			{
				GameObject g => "active " + g.activeSelf + ", position (" + g.transform.localPosition.x + ", " + g.transform.localPosition.y
					+ "), scale (" + g.transform.localScale.x + ", " + g.transform.localScale.y + ")",
				Text t => "active " + t.gameObject.activeSelf + ", \"" + t.text + "\", alpha " + t.color.a,
				Image i => "active " + i.gameObject.activeSelf + ", sprite " + i.sprite?.name + ", alpha " + i.color.a,
				Button b => "active " + b.gameObject.activeSelf + ", interactable " + b.interactable,
				Sprite s => s.name,
				_ => value?.ToString(),
			};
			Console.WriteLine(field.Name + ": " + shown);
		}
		foreach(FieldInfo field in typeof(StaticVariables).GetFields(BindingFlags.Public | BindingFlags.Static))
		{
			Console.WriteLine("StaticVariables." + field.Name + ": " + field.GetValue(null));
		}
	}
}
