using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using IntelligentPlanning.CustomControls;
using Xunit;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.Tests
{
	[Collection("Class11")]
	public class EditorTests
	{
		/// <summary>
		/// Per scheme kind: a change that makes the new scheme complete (where a new one is not),
		/// a change that makes it bad, and the error text the editor's read-back gives for it.
		/// </summary>
		public static IEnumerable<object[]> Kinds()
		{
			Action<FNBase> none = f => { };
			yield return new object[] { "KMTM", none, (Action<FNBase>)(f => ((FNKMTM)f).KMTMInfo.KMTMTypeList.Clear()), "至少要选择一个开出位置！" };
			yield return new object[] { "YLCH", none, (Action<FNBase>)(f => ((FNYLCH)f).YLValue = "x"), "遗漏期数不正确！" };
			yield return new object[] { "ZJCH", none, (Action<FNBase>)(f => ((FNZJCH)f).ZJCount = "0"), "号码个数必须大于0！" };
			yield return new object[] { "GJDMLH", none, (Action<FNBase>)(f => ((FNGJDMLH)f).DMLHValueList[0].NoAfter = 2), "第1组的跳转编号只能输入1到1！" };
			yield return new object[] { "SJCH", none, (Action<FNBase>)(f => ((FNSJCH)f).SJCount = "0"), "随机出号个数不正确！" };
			yield return new object[] { "WJJH", (Action<FNBase>)(f => ((FNWJJH)f).HWND = new IntPtr(1234)), (Action<FNBase>)(f => ((FNWJJH)f).HWND = IntPtr.Zero), "请输入外接计划的窗口句柄！" };
			yield return new object[] { "LRWCH", none, (Action<FNBase>)(f => ((FNLRWCH)f).LRWTypeList.Clear()), "至少要选择一个出号类型！" };
			yield return new object[] { "GJKMTM", none, (Action<FNBase>)(f => ((FNGJKMTM)f).KCIndexList = Class1.smethod_85("False", 10)), "至少要选择一个开出号码！" };
			yield return new object[] { "LHKMTM", none, (Action<FNBase>)(f => ((FNLHKMTM)f).BetsValue2List[1] = ""), "第2行的号码不能为空！" };
			yield return new object[] { "DMLH", none, (Action<FNBase>)(f => ((FNDMLH)f).DMLHValue = ""), "请输入投注的号码！" };
			yield return new object[] { "GDQM", none, (Action<FNBase>)(f => ((FNGDQM)f).GDQMInfoList.Clear()), "至少要添加一组号码！" };
			yield return new object[] { "CJKMTM", none, (Action<FNBase>)(f => ((FNCJKMTM)f).cjkmtm.CJKMTMKCValue = ""), "请输入开出的号码！" };
			yield return new object[] { "ZHFNCH", (Action<FNBase>)(f => ((FNZHFNCH)f).ZHFNName = "方案1,方案2"), (Action<FNBase>)(f => ((FNZHFNCH)f).ZHFNName = ""), "至少要添加一个方案！" };
			yield return new object[] { "ZHFNLT", (Action<FNBase>)(f => ((FNZHFNLT)f).ZHFNLTValue = "1|方案1,方案2|1-10|2|1;2|方案3|1|1|1"), (Action<FNBase>)(f => ((FNZHFNLT)f).ZHFNLTValueList[1].YesAfter = 3), "第2轮的跳转编号只能输入1到2！" };
			// A setting every kind shares, read by the common part.
			yield return new object[] { "DMLH", none, (Action<FNBase>)(f => f.BetsJKExpectValue = "012"), "监控形态只能输入0或1！" };
		}

		[Theory]
		[MemberData(nameof(Kinds))]
		public void Editor_GivesBackTheSchemeLoadedAndReportsABadValue(string pKind, Action<FNBase> pComplete, Action<FNBase> pSpoil, string pError)
		{
			Class11.scaccountData_0 = new SCAccountData();
			Class11.configurationStatus_0 = new ConfigurationStatus(new List<string> { "TXFFC" });
			Class11.configurationStatus_0.Lottery = Class11.configurationStatus_0.LotteryDic["TXFFC"];
			Class11.dictionary_14.Clear();
			foreach (XmlNode node in Class11.configurationStatus_0.Lottery.XmlPlayNode)
			{
				Class11.dictionary_14[Class1.smethod_162(node, "Name", "")] = new List<PlayBase>();
			}
			Class11.ptbase_0 = Class11.jallavik;
			Type modelType = typeof(ConfigurationStatus).GetNestedType("FN" + pKind);
			Type editorType = typeof(FNBaseLine).Assembly.GetType("IntelligentPlanning.CustomControls.FN" + pKind + "Line");
			FNBase scheme = (FNBase)Activator.CreateInstance(modelType, "");
			pComplete(scheme);
			// Shared settings away from their defaults, so a mix-up in the common part shows.
			scheme.IsBetsZJ = false;
			scheme.Mode = SchemeMode.LGNHH;
			scheme.ModeExpect = 3;
			scheme.KSStopSelect = true;
			scheme.KSStopValue = "300";
			using (var editor = (FNBaseLine)((pKind == "KMTM") ? Activator.CreateInstance(editorType, new object[] { false }) : Activator.CreateInstance(editorType)))
			{
				string error = "";
				FNBase back = ReadBack(editor, scheme, ref error);
				Assert.Equal("", error);
				Assert.Equal(scheme.InfoToString(), back.InfoToString());
				pSpoil(scheme);
				Assert.Null(ReadBack(editor, scheme, ref error));
				Assert.Equal(pError, error);
			}
		}

		private static FNBase ReadBack(FNBaseLine pEditor, FNBase pScheme, ref string pError)
		{
			pEditor.GetType().GetMethod("SetControlValue", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Invoke(pEditor, new object[] { pScheme });
			object[] args = new object[] { "" };
			object value = pEditor.GetType().GetMethod("GetControlValue", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Invoke(pEditor, args);
			pError = (string)args[0];
			return (FNBase)value;
		}
	}
}
