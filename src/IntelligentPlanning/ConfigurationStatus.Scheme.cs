/*
 * Models one betting scheme: its display fields, its lock and encryption flags, and a settings
 * object built for its kind. It also converts the scheme to and from the text of a scheme file.
 * The constructor maps the kind name through CHTypeDic and hands the content text to CreateFN,
 * which picks the settings subclass. GetFileValue writes three header keys plus the settings text
 * and then encrypts it by the first matching rule. GetSchemeByFileValue removes a lock header or
 * the key encryption before reading the same keys back. IsViewFNEncrypt, GetFileValue and
 * GetSchemeByFileValue all read the current account through Class11.scaccountData_0, so their
 * results depend on that state at call time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IntelligentPlanning
{
	public partial class ConfigurationStatus
	{
		public partial class Scheme
		{
			/// <summary>
			/// SelectedString, CHTypeString and SchemeCreatorString are the header keys of the
			/// scheme file, written by GetFileValue and read back by GetSchemeByFileValue.
			/// </summary>
			public const string SelectedString = "方案选择";

			public const string CHTypeString = "方案类型";

			public const string SchemeCreatorString = "方案作者";

			/// <summary>
			/// The scheme kinds by the names the scheme editor lists.
			/// </summary>
			public static readonly Dictionary<string, ConfigurationStatus.SchemeCHType> CHTypeDic = new Dictionary<string, ConfigurationStatus.SchemeCHType>
			{
				["定码轮换"] = ConfigurationStatus.SchemeCHType.DMLH,
				["高级定码轮换"] = ConfigurationStatus.SchemeCHType.GJDMLH,
				["冷热温出号"] = ConfigurationStatus.SchemeCHType.LRWCH,
				["外接计划"] = ConfigurationStatus.SchemeCHType.WJJH,
				["随机出号"] = ConfigurationStatus.SchemeCHType.SJCH,
				["高级开某投某"] = ConfigurationStatus.SchemeCHType.GJKMTM,
				["遗漏出号"] = ConfigurationStatus.SchemeCHType.YLCH,
				["足迹出号"] = ConfigurationStatus.SchemeCHType.ZJCH,
				["重号侦测"] = ConfigurationStatus.SchemeCHType.ZGCH,
				["开某投某"] = ConfigurationStatus.SchemeCHType.KMTM,
				["固定取码"] = ConfigurationStatus.SchemeCHType.GDQM,
				["龙虎开某投某"] = ConfigurationStatus.SchemeCHType.LHKMTM,
				["内置计划"] = ConfigurationStatus.SchemeCHType.NZJH,
				["超级开某投某"] = ConfigurationStatus.SchemeCHType.CJKMTM,
				["组合方案出号"] = ConfigurationStatus.SchemeCHType.ZHFNCH,
				["组合方案轮投"] = ConfigurationStatus.SchemeCHType.ZHFNLT,
				["监测开某投某"] = ConfigurationStatus.SchemeCHType.JKKMTM
			};

			/// <summary>
			/// Built only in the constructor, from FNCHType and the content text, and exposed
			/// read-only through FNInfo.
			/// </summary>
			public ConfigurationStatus.FNBase fnbase_0;

			/// <summary>
			/// Content locked with a user ID and password (the CJ header of the file).
			/// </summary>
			public bool IsFNEncrypt = false;

			/// <summary>
			/// Content encrypted with the configuration's FNEncryptKey.
			/// </summary>
			public bool pIsCJEncrypt = false;

			/// <summary>
			/// GetSchemeByFileValue always sets this to false. IsViewFNEncrypt uses it to show a
			/// locked scheme when ID encryption is off.
			/// </summary>
			public bool IsInputPW = false;

			/// <summary>
			/// The lock's user ID. GetFileValue compares it with the current SendUserID to decide
			/// whether to refresh the password.
			/// </summary>
			public string CJEncryptUserID = "";

			/// <summary>
			/// The password of a locked scheme; the members of a combined scheme take the parent's.
			/// </summary>
			public string String_1 = "";

			/// <summary>
			/// Holds an encoded share code from GetEncodeShareCode, not a plain name; "" means the
			/// scheme has no maker.
			/// </summary>
			public string SchemeCreator = "";

			/// <summary>
			/// pValue is the scheme content (FN settings text); "" gives the defaults of the kind.
			/// </summary>
			public Scheme(bool pSelected, string pName, string pCHType, string pValue, bool pIsFNEncrypt, bool pIsCJEncrypt, bool pIsInputPW, string pCJEncryptUserID, string pCJEncryptPW, string pSchemeCreator)
			{
				this.Selected = pSelected;
				this.Name = pName;
				this.CHType = pCHType;
				// An unlisted name is kept in CHType as given, but FNCHType becomes DMLH, so "abc"
				// yields default DMLH settings. A null name throws ArgumentNullException from
				// ContainsKey.
				this.FNCHType = CHTypeDic.ContainsKey(pCHType) ? CHTypeDic[pCHType] : ConfigurationStatus.SchemeCHType.DMLH;
				this.IsFNEncrypt = pIsFNEncrypt;
				this.pIsCJEncrypt = pIsCJEncrypt;
				this.IsInputPW = pIsInputPW;
				this.CJEncryptUserID = pCJEncryptUserID;
				this.String_1 = pCJEncryptPW;
				this.SchemeCreator = pSchemeCreator;
				// Must run after FNCHType is assigned, since it selects the settings subclass from
				// that value.
				this.fnbase_0 = ConfigurationStatus.Scheme.CreateFN(this.FNCHType, pValue);
			}

			public static ConfigurationStatus.FNBase CreateFN(ConfigurationStatus.SchemeCHType pType, string pValue)
			{
				// DMLH has no case of its own; it and any other value fall to the default branch.
				switch (pType)
				{
					case ConfigurationStatus.SchemeCHType.GJDMLH:
						return new ConfigurationStatus.FNGJDMLH(pValue);
					case ConfigurationStatus.SchemeCHType.LRWCH:
						return new ConfigurationStatus.FNLRWCH(pValue);
					case ConfigurationStatus.SchemeCHType.WJJH:
						return new ConfigurationStatus.FNWJJH(pValue);
					case ConfigurationStatus.SchemeCHType.SJCH:
						return new ConfigurationStatus.FNSJCH(pValue);
					case ConfigurationStatus.SchemeCHType.GJKMTM:
						return new ConfigurationStatus.FNGJKMTM(pValue);
					case ConfigurationStatus.SchemeCHType.YLCH:
						return new ConfigurationStatus.FNYLCH(pValue);
					case ConfigurationStatus.SchemeCHType.ZJCH:
						return new ConfigurationStatus.FNZJCH(pValue);
					case ConfigurationStatus.SchemeCHType.ZGCH:
						return new ConfigurationStatus.FNZGCH(pValue);
					case ConfigurationStatus.SchemeCHType.KMTM:
						return new ConfigurationStatus.FNKMTM(pValue);
					case ConfigurationStatus.SchemeCHType.GDQM:
						return new ConfigurationStatus.FNGDQM(pValue);
					case ConfigurationStatus.SchemeCHType.LHKMTM:
						return new ConfigurationStatus.FNLHKMTM(pValue);
					case ConfigurationStatus.SchemeCHType.NZJH:
						return new ConfigurationStatus.FNNZJH(pValue);
					case ConfigurationStatus.SchemeCHType.CJKMTM:
						return new ConfigurationStatus.FNCJKMTM(pValue);
					case ConfigurationStatus.SchemeCHType.ZHFNCH:
						return new ConfigurationStatus.FNZHFNCH(pValue);
					case ConfigurationStatus.SchemeCHType.ZHFNLT:
						return new ConfigurationStatus.FNZHFNLT(pValue);
					case ConfigurationStatus.SchemeCHType.JKKMTM:
						return new ConfigurationStatus.FNJKKMTM(pValue);
					default:
						return new ConfigurationStatus.FNDMLH(pValue);
				}
			}

			/// <summary>
			/// 组合方案 (its members bet, it makes no codes itself).
			/// </summary>
			public bool Boolean_0
			{
				get
				{
					// Both combined kinds count, the one that makes codes and the rotating one.
					return this.FNCHType == ConfigurationStatus.SchemeCHType.ZHFNCH || this.FNCHType == ConfigurationStatus.SchemeCHType.ZHFNLT;
				}
			}

			public ConfigurationStatus.FNBase FNInfo
			{
				get
				{
					return this.fnbase_0;
				}
			}

			public string ViewName
			{
				get
				{
					return this.IsFNEncrypt ? (this.Name + "【加密】") : this.Name;
				}
			}

			/// <summary>
			/// 类别 column.
			/// </summary>
			public string String_0
			{
				get
				{
					return this.CHType;
				}
			}

			public string ViewPlay
			{
				get
				{
					// Combined schemes show their kind name in place of the settings object's play
					// text.
					return this.Boolean_0 ? this.CHType : this.fnbase_0.ViewPlay;
				}
			}

			/// <summary>
			/// Same rules as GJBTScheme.IsViewFNEncrypt: hidden unless the viewer made it, follows
			/// its maker, or unlocked it.
			/// </summary>
			public bool IsViewFNEncrypt
			{
				get
				{
					// A null maker is treated as "", which the checks below read as no maker.
					string text = this.SchemeCreator ?? "";
					// The first rule shows the scheme when the viewer's own encoded send ID equals
					// the maker code.
					if (this.IsFNEncrypt && Class11.scaccountData_0.Configuration.IsSendUserID && text != "" && ConfigurationStatus.ShareBets.GetEncodeShareCode(Class11.scaccountData_0.SendUserID).Equals(text))
					{
						return false;
					}
					if (this.IsFNEncrypt && text != "" && Class11.scaccountData_0.CJEncryptFollowDic != null)
					{
						string text2;
						// The follow dictionary maps a maker code to comma-separated user IDs, so
						// "u1,u2" lets user u2 see the scheme.
						if (Class11.scaccountData_0.CJEncryptFollowDic.TryGetValue(text, out text2) && !string.IsNullOrEmpty(Class11.scaccountData_0.SendUserID) && text2.Split(',').Contains(Class11.scaccountData_0.SendUserID))
						{
							return false;
						}
					}
					if (this.IsFNEncrypt && !Class11.scaccountData_0.Configuration.IsFNEncryptID && this.IsInputPW)
					{
						return false;
					}
					// Any remaining locked scheme is hidden only when it has a maker; a locked
					// scheme with no maker stays visible.
					return this.IsFNEncrypt && text != "";
				}
			}

			public static string GetZHFNCHFullFNName(string pName, string pParentName)
			{
				// Joins parent and child with a dash, so child "A" under parent "P" gives "P-A".
				return pParentName + "-" + pName;
			}

			public ConfigurationStatus.Scheme GetNewScheme(string pName, bool pSelected = false)
			{
				// The settings are passed as text and parsed again by the constructor, giving the
				// copy its own settings object. The copy is selected only when asked for and the
				// source is selected.
				return new ConfigurationStatus.Scheme(pSelected && this.Selected, pName, this.CHType, this.fnbase_0.InfoToString(), this.IsFNEncrypt, this.pIsCJEncrypt, this.IsInputPW, this.CJEncryptUserID, this.String_1, this.SchemeCreator);
			}

			/// <summary>
			/// The scheme file text: the scheme keys, then the FN settings. pEncrypt applies the
			/// configured encryption (export); pShare stamps the current user as maker of a scheme
			/// that has none (upload). A locked scheme is always written locked again.
			/// </summary>
			public string GetFileValue(bool pEncrypt, bool pShare)
			{
				// This assigns SchemeCreator on this object itself, so the stamp persists after
				// the call.
				if (pShare && string.IsNullOrEmpty(this.SchemeCreator) && Class11.scaccountData_0.Configuration.IsSendUserID)
				{
					this.SchemeCreator = ConfigurationStatus.ShareBets.GetEncodeShareCode(Class11.scaccountData_0.SendUserID);
				}
				Dictionary<string, string> dictionary = new Dictionary<string, string>
				{
					[SelectedString] = this.Selected.ToString(),
					[CHTypeString] = this.CHType,
					[SchemeCreatorString] = this.SchemeCreator ?? ""
				};
				// The header lines come first, then one more CRLF, then the settings text.
				// GetSchemeByFileValue passes this whole text, header included, to the settings
				// constructor.
				string str = Class1.smethod_97(dictionary, "\r\n") + "\r\n" + this.fnbase_0.InfoToString();
				if (this.IsFNEncrypt)
				{
					// When the current user is the lock's user, the account's password replaces
					// the stored one, and String_1 keeps the new value.
					if (Class11.scaccountData_0.SendUserID == this.CJEncryptUserID)
					{
						this.String_1 = Class11.scaccountData_0.string_1;
					}
					// With an empty password the text is returned without the lock.
					if (this.String_1 != "")
					{
						str = Class1.smethod_213(str, this.CJEncryptUserID, this.String_1);
					}
				}
				else if (pEncrypt && Class11.scaccountData_0.Configuration.Boolean_1)
				{
					// This branch runs before key encryption, so when Boolean_1 is set the scheme
					// is locked with an empty user ID and password instead.
					str = Class1.smethod_213(str, "", "");
				}
				else if (pEncrypt && (Class11.scaccountData_0.Configuration.IsFNEncryptID || this.pIsCJEncrypt))
				{
					// Key encryption applies when ID encryption is configured or the scheme was
					// loaded key-encrypted.
					str = Class1.smethod_208(str, Class11.scaccountData_0.Configuration.FNEncryptKey);
				}
				return str;
			}

			/// <summary>
			/// Reads what GetFileValue wrote. Returns null when the text names no known kind.
			/// </summary>
			public static ConfigurationStatus.Scheme GetSchemeByFileValue(string fileValue, string pName)
			{
				bool flag = false;
				string cJEncryptUserID = "";
				string pw = "";
				string body = "";
				// The lock header is checked first. On success the body replaces the text, and the
				// user ID and password are kept for the new scheme.
				if (Class1.smethod_214(fileValue, ref cJEncryptUserID, ref pw, ref body, "\r\n"))
				{
					fileValue = body;
					flag = true;
				}
				bool pIsCJEncrypt = false;
				// Key decryption is tried only for unlocked text when Boolean_0 is set. A
				// non-empty result is taken as the decrypted text; otherwise the input is used as
				// is.
				if (!flag && Class11.scaccountData_0.Configuration.Boolean_0)
				{
					string text = Class1.smethod_209(fileValue, Class11.scaccountData_0.Configuration.FNEncryptKey);
					if (text != "")
					{
						fileValue = text;
						pIsCJEncrypt = true;
					}
				}
				Dictionary<string, string> dictionary = Class1.smethod_417(fileValue, "\r\n");
				// Unlike the constructor, an unknown or missing kind yields null rather than
				// falling back to DMLH.
				if (!dictionary.ContainsKey(CHTypeString) || !CHTypeDic.ContainsKey(dictionary[CHTypeString]))
				{
					return null;
				}
				// An absent key reads as false. A value other than "True" or "False" throws
				// FormatException from Convert.ToBoolean.
				bool selected = dictionary.ContainsKey(SelectedString) && Convert.ToBoolean(dictionary[SelectedString]);
				string creator = dictionary.ContainsKey(SchemeCreatorString) ? dictionary[SchemeCreatorString] : "";
				// The name comes from the caller, not the file, and IsInputPW starts false for
				// every loaded scheme.
				return new ConfigurationStatus.Scheme(selected, pName, dictionary[CHTypeString], fileValue, flag, pIsCJEncrypt, false, cJEncryptUserID, pw, creator);
			}
		}
	}
}
