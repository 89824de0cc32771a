/*
 * Tests that open the main window through WindowJobTests.Open and always close it in a finally
 * block. One test checks that startup filled the platform and lottery lists, set the title and
 * assigned every static delegate field of Class11. The other gathers, by reflection, every
 * delegate subscribed on the window's components and on the window itself. It then fails if any
 * method shaped and named like a handler was never subscribed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IntelligentPlanning.Tests
{
	/// <summary>
	/// The main window as Program.Main makes it, started against the stand-ins test.sh runs.
	/// </summary>
	public class WindowTests
	{
		/// <summary>
		/// Covers private, public, static and instance members, so reflection finds the window's
		/// private control fields and the framework's private event storage.
		/// </summary>
		private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		private static IEnumerable<Delegate> Subscribed(object pComponent)
		{
			// Events kept in fields (a timer's Tick, a column's Event_0) and those in the Events list.
			foreach (FieldInfo field in pComponent.GetType().GetFields(All).Where(t => typeof(Delegate).IsAssignableFrom(t.FieldType)))
			{
				// A null field yields nothing, and a multicast delegate is split into its single
				// subscribers.
				foreach (Delegate item in ((Delegate)field.GetValue(pComponent))?.GetInvocationList() ?? new Delegate[0])
				{
					yield return item;
				}
			}
			// Events is protected on Component, so it is read by reflection; its private linked
			// list is then walked from _head.
			EventHandlerList events = (EventHandlerList)typeof(Component).GetProperty("Events", All).GetValue(pComponent);
			object entry = typeof(EventHandlerList).GetField("_head", All).GetValue(events);
			while (entry != null)
			{
				Delegate handler = (Delegate)entry.GetType().GetField("_handler", All).GetValue(entry);
				if (handler != null)
				{
					foreach (Delegate item in handler.GetInvocationList())
					{
						yield return item;
					}
				}
				// Following _next until null visits each stored handler once.
				entry = entry.GetType().GetField("_next", All).GetValue(entry);
			}
		}

		/// <summary>A handler named for a control of the window or the window itself, as X_Click.</summary>
		private static bool IsHandlerName(AutoBetsWindow pWindow, string pName)
		{
			// For "Btn_Start_Click" the owner is "Btn_Start"; a name with no underscore, or only a
			// leading one, gets an empty owner and fails the check.
			int index = pName.LastIndexOf('_');
			string owner = index > 0 ? pName.Substring(0, index) : "";
			return owner == "AutoBetsWindow" || typeof(AutoBetsWindow).GetField(owner, All)?.GetValue(pWindow) is Component;
		}

		[Fact]
		public void Start_FillsThePlatformAndLotteryListsAndBindsEveryHook()
		{
			AutoBetsWindow window = WindowJobTests.Open();
			try
			{
				ComboBox platforms = (ComboBox)typeof(AutoBetsWindow).GetField("Cbb_LoginPT", All).GetValue(window);
				ComboBox lotteries = (ComboBox)typeof(AutoBetsWindow).GetField("Cbb_Lottery", All).GetValue(window);
				Assert.Equal("示例平台18", platforms.Text);
				Assert.Contains("腾讯分分彩", lotteries.Items.Cast<object>().Select(t => t.ToString()));
				Assert.StartsWith("示例平台18挂机V", window.Text);
				// Any name left here is a delegate field that is still null after the window
				// started.
				List<string> unset = typeof(Class11).GetFields(All).Where(t => typeof(Delegate).IsAssignableFrom(t.FieldType) && t.GetValue(null) == null).Select(t => t.Name).ToList();
				Assert.Empty(unset);
			}
			finally
			{
				WindowJobTests.Close(window);
			}
		}

		[Fact]
		public void EveryHandlerTheWindowDefinesIsWiredToAnEvent()
		{
			AutoBetsWindow window = WindowJobTests.Open();
			try
			{
				HashSet<MethodInfo> wired = new HashSet<MethodInfo>();
				IEnumerable<object> components = typeof(AutoBetsWindow).GetFields(All).Where(t => !t.IsStatic && typeof(Component).IsAssignableFrom(t.FieldType)).Select(t => t.GetValue(window)).Where(t => t != null);
				foreach (object component in components.Concat(new[] { window }))
				{
					foreach (Delegate item in Subscribed(component))
					{
						wired.Add(item.Method);
					}
				}
				// The candidates are methods declared on the window, taking (object, an EventArgs
				// type), with a handler name, that no subscription reached.
				List<string> unwired = typeof(AutoBetsWindow).GetMethods(All).Where(t => t.DeclaringType == typeof(AutoBetsWindow) && t.GetParameters().Length == 2 && t.GetParameters()[0].ParameterType == typeof(object) && typeof(EventArgs).IsAssignableFrom(t.GetParameters()[1].ParameterType) && IsHandlerName(window, t.Name) && !wired.Contains(t)).Select(t => t.Name).ToList();
				Assert.True(unwired.Count == 0, string.Join(", ", unwired));
			}
			finally
			{
				WindowJobTests.Close(window);
			}
		}
	}
}
