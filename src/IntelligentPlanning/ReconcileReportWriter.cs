/*
 * Turns one reconciliation run result into a dated set of report files: an HTML page and two CSV
 * exports, stored in a folder per platform and account under the data directory. Write is the
 * entry point. It resolves the folder, then builds and saves the HTML, the period-level CSV and
 * the bet-level CSV in that order, each as UTF-8 with a byte-order mark. The HTML builder lays out
 * a summary card, an error list, a collapsible per-period table driven by embedded script, and a
 * balance trace with an SVG chart. Shared helpers format difference cells and status text and
 * escape values for HTML and CSV, and the tolerance constant decides when a difference counts as
 * zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace IntelligentPlanning{
	public static class ReconcileReportWriter{
		/// <summary>
		/// Absolute tolerance under which a money or gain difference is treated as zero. In
		/// DiffCell, 0.0004 shows as 0 while 0.002 is flagged. It also decides which difference the
		/// error list shows, and it keeps the chart's value range from being zero.
		/// </summary>
		const double Tol=0.001;

		/// <summary>
		/// Both name parts go through Sanitize, so each becomes a single folder name.
		/// CreateDirectory does nothing when the folder already exists, so repeated runs reuse it.
		/// </summary>
		public static string GetReportDir(string ptName,string account){
			string d=Path.Combine(Class1.GetDataDir(),"Reconcile",Sanitize(ptName),Sanitize(account));
			Directory.CreateDirectory(d);
			return d;
		}

		/// <summary>写 HTML + detail.csv + mismatch.csv, 回传 HTML 路径。按执行日期命名，同日覆盖（每日一份）。</summary>
		public static string Write(ReconcileRunResult r){
			// The files are written one after another, so an exception in a later write leaves the
			// earlier files of that date already replaced.
			string dir=GetReportDir(r.PTName,r.Account);
			string date=r.RunTime.ToString("yyyyMMdd");
			string html=Path.Combine(dir,"report-"+date+".html");
			File.WriteAllText(html,BuildHtml(r),new UTF8Encoding(true));
			WriteDetailCsv(Path.Combine(dir,"detail-"+date+".csv"),r);
			WriteMismatchCsv(Path.Combine(dir,"mismatch-"+date+".csv"),r);
			return html;
		}

		/// <summary>
		/// Writes one row per period with local and platform counts, totals and the two
		/// differences. Only the free-text fields (period and note) go through Csv. Numbers use the
		/// 0.### format, which drops trailing zeros, so 12.5000 becomes 12.5.
		/// </summary>
		static void WriteDetailCsv(string path,ReconcileRunResult r){
			StringBuilder sb=new StringBuilder();
			sb.AppendLine("期号,本地笔数,本地投注,本地盈亏,平台笔数,平台投注,平台盈亏,投注差,盈亏差,判定,备注");
			foreach(ReconcilePeriodResult p in r.Periods){
				sb.AppendLine(string.Join(",",new string[]{
					Csv(p.Expect),p.LocalCount.ToString(),p.LocalMoney.ToString("0.###"),p.LocalGain.ToString("0.###"),
					p.PtCount.ToString(),p.PtMoney.ToString("0.###"),p.PtGain.ToString("0.###"),
					p.MoneyDiff.ToString("0.###"),p.GainDiff.ToString("0.###"),StatusText(p.Status),Csv(p.Note)}));
			}
			File.WriteAllText(path,sb.ToString(),new UTF8Encoding(true));
		}

		/// <summary>
		/// Writes one row for every bet line of every period, matched or not. The verdict column
		/// reads 一致 for matched lines and the line's own status otherwise.
		/// </summary>
		static void WriteMismatchCsv(string path,ReconcileRunResult r){
			StringBuilder sb=new StringBuilder();
			sb.AppendLine("期号,玩法,内容,本地投注,平台投注,本地盈亏,平台盈亏,判定,平台单号");
			foreach(ReconcilePeriodResult p in r.Periods){
				foreach(ReconcileBetLine b in p.BetLines){
					// Amount columns are blank for a side the line lacks. Gain columns are also
					// blank while the local side is waiting or the platform side is pending, so an
					// unsettled gain is never written as a number.
					sb.AppendLine(string.Join(",",new string[]{Csv(b.Expect),Csv(b.Play),Csv(b.Content),
						b.HasLocal?b.LocalMoney.ToString("0.###"):"",b.HasPt?b.PtMoney.ToString("0.###"):"",
						b.HasLocal&&!b.IsWait?b.LocalGain.ToString("0.###"):"",b.HasPt&&!b.PtPending?b.PtGain.ToString("0.###"):"",
						Csv(b.IsOk?"一致":b.Status),Csv(b.OrderId)}));
				}
			}
			File.WriteAllText(path,sb.ToString(),new UTF8Encoding(true));
		}

		/// <summary>
		/// Assembles the whole page as one string: inline styles, summary card, error list,
		/// collapsible period table with its script, balance trace and footer. Every text value
		/// taken from the run passes through H before insertion.
		/// </summary>
		static string BuildHtml(ReconcileRunResult r){
			StringBuilder sb=new StringBuilder();
			sb.Append("<!DOCTYPE html><html><head><meta charset=\"utf-8\">");
			sb.Append("<title>盈亏对账报表 ").Append(H(r.PTName)).Append("</title><style>");
			sb.Append("body{font-family:'Microsoft YaHei',Segoe UI,sans-serif;background:#f5f6f8;margin:0;padding:20px;color:#222}");
			sb.Append(".card{background:#fff;border-radius:10px;padding:16px 20px;margin-bottom:16px;box-shadow:0 1px 4px rgba(0,0,0,.08)}");
			sb.Append("h1{font-size:19px;margin:0 0 4px}h2{font-size:15px;margin:0 0 10px}");
			sb.Append(".meta{color:#666;font-size:12px;margin-bottom:10px}");
			sb.Append(".stats{display:flex;flex-wrap:wrap;gap:12px}");
			sb.Append(".stat{min-width:120px;padding:9px 13px;border-radius:8px;background:#f0f2f5}");
			sb.Append(".stat .v{font-size:19px;font-weight:600}.stat .k{font-size:12px;color:#666}");
			sb.Append(".good{color:#18794e}.bad{color:#c0392b}.warn{color:#b7791f}");
			sb.Append("table{border-collapse:collapse;width:100%;font-size:13px}");
			sb.Append("th,td{border:1px solid #d7dbe0;padding:5px 9px;text-align:right;white-space:nowrap}");
			sb.Append("th{background:#eef1f5;position:sticky;top:0;z-index:1}");
			sb.Append("td.l,th.l{text-align:left}");
			sb.Append("tr.per{cursor:pointer;font-weight:600}");
			sb.Append("tr.per:hover td{filter:brightness(.97)}");
			sb.Append("tr.per.ok td{background:#e9f7ef}tr.per.bad td{background:#fdecea}tr.per.wait td{background:#fdf6e3}");
			sb.Append("tr.bet td{background:#fafbfc;font-weight:400;color:#333}");
			sb.Append("tr.bet.bad td{background:#fff2f0}tr.bet.wait td{background:#fffdf3}");
			sb.Append(".tog{display:inline-block;width:14px;color:#888}");
			sb.Append(".hl td{outline:2px solid #f59e0b;outline-offset:-2px}");
			sb.Append("tr.hide{display:none}");
			sb.Append("#q{padding:6px 10px;font-size:14px;border:1px solid #ccc;border-radius:6px;width:220px}");
			sb.Append(".pos{color:#18794e}.neg{color:#c0392b}");
			sb.Append("</style></head><body>");

			sb.Append("<div class=card><h1>盈亏对账报表</h1><div class=meta>");
			sb.Append("平台: ").Append(H(r.PTName))
				.Append(" ｜ 账号: ").Append(H(r.Account))
				.Append(" ｜ 彩种: ").Append(H(r.LotteryName))
				.Append(" ｜ 产出时间: ").Append(r.RunTime.ToString("yyyy-MM-dd HH:mm:ss"));
			sb.Append("</div>");
			// An unsupported platform takes precedence over an error message, so at most one of
			// the two notices appears. An empty PlatformError shows no notice.
			if(!r.PlatformSupported){
				sb.Append("<p class=warn><b>此平台尚未实作注单查询</b> — 仅本地统计。</p>");
			}else if(r.PlatformError!=""){
				sb.Append("<p class=bad><b>平台注单查询失败:</b> ").Append(H(r.PlatformError)).Append("</p>");
			}

			// Both totals are platform minus local, so a positive value means the platform
			// recorded more. For example, platform 120 and local 100 give 20.
			double moneyDiff=r.PtTotalMoney-r.LocalTotalMoney;
			double gainDiff=r.PtTotalGain-r.LocalTotalGain;
			sb.Append("<div class=stats>");
			AppendStat(sb,"待比对期数",r.Periods.Count.ToString(),"");
			AppendStat(sb,"✅ 一致",r.OkCount.ToString(),"good");
			AppendStat(sb,"❌ 错帐",r.MismatchCount.ToString(),r.MismatchCount>0?"bad":"good");
			AppendStat(sb,"⏳ 未结算",r.PendingCount.ToString(),r.PendingCount>0?"warn":"");
			AppendStat(sb,"已核对略过",r.ConfirmedSkipped.ToString(),"");
			// When the platform is unsupported the value shows as a dash, but the colour class is
			// still chosen from the computed difference. The 0.0005 threshold here is tighter than
			// Tol.
			AppendStat(sb,"投注差额",r.PlatformSupported?moneyDiff.ToString("0.###"):"—",Math.Abs(moneyDiff)<=0.0005?"good":"bad");
			AppendStat(sb,"盈亏差额",r.PlatformSupported?gainDiff.ToString("0.###"):"—",Math.Abs(gainDiff)<=0.0005?"good":"bad");
			sb.Append("</div>");
			if(r.AllOk){
				sb.Append("<p class=good style=\"font-size:15px\"><b>✔ 本次待比对期数全部一致</b></p>");
			}
			sb.Append("</div>");

			// 错帐清单
			List<ReconcileBetLine> errs=new List<ReconcileBetLine>();
			// Collects the lines that are neither matched nor pending, so unsettled bets stay out
			// of the error list even when their numbers differ.
			foreach(ReconcilePeriodResult p in r.Periods) foreach(ReconcileBetLine b in p.BetLines)
				if(!b.IsOk && !b.Pending) errs.Add(b);
			sb.Append("<div class=card><h2>❌ 错帐清单 (").Append(errs.Count).Append(" 笔)</h2>");
			if(errs.Count==0){
				sb.Append("<p class=good>没有错帐 👍</p>");
			}else{
				sb.Append("<table><tr><th class=l>期号</th><th class=l>玩法</th><th class=l>内容</th><th class=l>错误</th>");
				sb.Append("<th>本地投注</th><th>平台投注</th><th>本地盈亏</th><th>平台盈亏</th><th>差异</th></tr>");
				foreach(ReconcileBetLine b in errs){
					// Picks one number to show. With both sides present, it is the money
					// difference when that exceeds Tol, otherwise the gain difference. With one
					// side only, it is the platform amount or the negated local amount. For
					// example, local 10 and platform 12 give 2; equal money with gains 5 locally
					// and 3 on the platform gives -2; a local-only 10 gives -10.
					double d=(b.HasLocal&&b.HasPt)?(Math.Abs(b.PtMoney-b.LocalMoney)>Tol?b.PtMoney-b.LocalMoney:b.PtGain-b.LocalGain):(b.HasPt?b.PtMoney:-b.LocalMoney);
					sb.Append("<tr class=\"bad\"><td class=l>").Append(H(b.Expect)).Append("</td>");
					sb.Append("<td class=l>").Append(H(b.Play)).Append("</td>");
					sb.Append("<td class=l>").Append(H(b.Content)).Append("</td>");
					sb.Append("<td class=l>").Append(H(b.Status)).Append("</td>");
					sb.Append("<td>").Append(b.HasLocal?b.LocalMoney.ToString("0.###"):"—").Append("</td>");
					sb.Append("<td>").Append(b.HasPt?b.PtMoney.ToString("0.###"):"—").Append("</td>");
					sb.Append("<td>").Append(b.HasLocal?b.LocalGain.ToString("0.###"):"—").Append("</td>");
					sb.Append("<td>").Append(b.HasPt?b.PtGain.ToString("0.###"):"—").Append("</td>");
					sb.Append("<td class=neg>").Append(d.ToString("0.###")).Append("</td></tr>");
				}
				sb.Append("</table>");
			}
			sb.Append("</div>");

			// 逐期明细 (期为父行, 可点击展开注单)
			sb.Append("<div class=card>");
			sb.Append("<h2>逐期明细 (点期号行展开注单; 已核对正确的期已略过)</h2>");
			sb.Append("<div class=meta>🔍 期号查询: <input id=q placeholder=\"输入期号后几码\" oninput=\"flt()\"> ");
			sb.Append("<button onclick=\"exAll(1)\">全部展开</button> <button onclick=\"exAll(0)\">全部收合</button></div>");
			sb.Append("<table id=tb><tr>");
			sb.Append("<th class=l>期号 / 玩法·内容</th><th>本地投注</th><th>平台投注</th><th>投注差</th>");
			sb.Append("<th>本地盈亏</th><th>平台盈亏</th><th>盈亏差</th><th>判定</th></tr>");
			// pid numbers the periods from 1 and ties each parent row to its bet rows through the
			// childN class, the togN arrow id and data-pid. The script looks rows up by these
			// names, so all three must stay in step.
			int pid=0;
			foreach(ReconcilePeriodResult p in r.Periods){
				pid++;
				// Any status other than OK or Pending gets the bad styling, including
				// MissingOnPlatform and MissingLocally.
				string cls=p.Status==ReconcilePeriodStatus.OK?"ok":(p.Status==ReconcilePeriodStatus.Pending?"wait":"bad");
				// 期行 (父)
				sb.Append("<tr class=\"per ").Append(cls).Append("\" data-exp=\"").Append(H(p.Expect))
					.Append("\" data-pid=\"").Append(pid).Append("\" onclick=\"tg(").Append(pid).Append(")\">");
				sb.Append("<td class=l><span class=tog id=tog").Append(pid).Append(">▶</span> ")
					.Append(H(p.Expect)).Append(" <span style=\"color:#888;font-weight:400\">(").Append(p.BetLines.Count).Append(" 笔)</span></td>");
				sb.Append("<td>").Append(p.LocalMoney.ToString("0.###")).Append("</td>");
				sb.Append("<td>").Append(p.PtMoney.ToString("0.###")).Append("</td>");
				sb.Append(DiffCell(p.MoneyDiff));
				sb.Append("<td>").Append(p.LocalGain.ToString("0.###")).Append("</td>");
				sb.Append("<td>").Append(p.PtGain.ToString("0.###")).Append("</td>");
				sb.Append(DiffCell(p.GainDiff));
				sb.Append("<td>").Append(PeriodBadge(p.Status)).Append("</td></tr>");
				// 注单行 (子, 预设收合)
				foreach(ReconcileBetLine b in p.BetLines){
					string bcls=b.IsOk?"":(b.Pending?" wait":" bad");
					// Bet rows start with the hide class, so they stay collapsed until their
					// period row is clicked or all rows are expanded.
					sb.Append("<tr class=\"bet hide child").Append(pid).Append(bcls).Append("\">");
					sb.Append("<td class=l>&nbsp;&nbsp;&nbsp;└ ").Append(H(b.Play));
					if(!string.IsNullOrEmpty(b.Content)) sb.Append(" <span style=\"color:#999\">").Append(H(b.Content)).Append("</span>");
					if(!string.IsNullOrEmpty(b.OrderId)) sb.Append(" <span style=\"color:#bbb;font-size:11px\">#").Append(H(b.OrderId)).Append("</span>");
					sb.Append("</td>");
					sb.Append("<td>").Append(b.HasLocal?b.LocalMoney.ToString("0.###"):"—").Append("</td>");
					sb.Append("<td>").Append(b.HasPt?b.PtMoney.ToString("0.###"):"—").Append("</td>");
					// A money difference needs both sides. Otherwise 0 is passed, which DiffCell
					// renders as a green 0.
					sb.Append(DiffCell((b.HasLocal&&b.HasPt)?b.PtMoney-b.LocalMoney:0));
					sb.Append("<td>").Append((b.HasLocal&&!b.IsWait)?b.LocalGain.ToString("0.###"):"—").Append("</td>");
					sb.Append("<td>").Append((b.HasPt&&!b.PtPending)?b.PtGain.ToString("0.###"):"—").Append("</td>");
					// The gain difference also needs both sides settled, so a waiting or pending
					// side yields 0 as well.
					sb.Append(DiffCell((b.HasLocal&&!b.IsWait&&b.HasPt&&!b.PtPending)?b.PtGain-b.LocalGain:0));
					sb.Append("<td>").Append(b.IsOk?"✅":H(b.Status)).Append("</td></tr>");
				}
			}
			// With no periods, the table keeps only its header row and this note spanning all
			// eight columns.
			if(r.Periods.Count==0) sb.Append("<tr><td class=l colspan=8>本次没有需要比对的期 (全部已核对正确, 或无本地投注)。</td></tr>");
			sb.Append("</table></div>");
			// 展开/收合 + 期号查询
			sb.Append("<script>");
			// tg reads the arrow glyph to learn the current state. ▶ means collapsed, so a click
			// removes hide from the children and flips the arrow to ▼, and the reverse.
			sb.Append("function tg(i){var c=document.getElementsByClassName('child'+i);var t=document.getElementById('tog'+i);");
			sb.Append("var open=t.textContent=='▶';for(var k=0;k<c.length;k++){c[k].classList.toggle('hide',!open);}t.textContent=open?'▼':'▶';}");
			// exAll applies one state to every period, 1 to expand and 0 to collapse, and sets
			// each arrow to match.
			sb.Append("function exAll(o){var rows=document.querySelectorAll('tr.per');for(var i=0;i<rows.length;i++){var pid=rows[i].getAttribute('data-pid');");
			sb.Append("var c=document.getElementsByClassName('child'+pid);var t=document.getElementById('tog'+pid);");
			sb.Append("for(var k=0;k<c.length;k++){c[k].classList.toggle('hide',!o);}t.textContent=o?'▼':'▶';}}");
			// flt does a substring match of the trimmed query against each period's data-exp, so
			// query 23 matches any period number containing 23. Non-matching periods are hidden
			// and their bet rows collapsed, and matches are outlined only while the query is
			// non-empty. An empty query shows every period again.
			sb.Append("function flt(){var q=document.getElementById('q').value.trim();var rows=document.querySelectorAll('tr.per');");
			sb.Append("for(var i=0;i<rows.length;i++){var e=rows[i].getAttribute('data-exp');var pid=rows[i].getAttribute('data-pid');");
			sb.Append("var hit=(q=='')||(e.indexOf(q)>=0);rows[i].classList.toggle('hl',q!=''&&hit);");
			sb.Append("rows[i].style.display=hit?'':'none';var c=document.getElementsByClassName('child'+pid);");
			sb.Append("for(var k=0;k<c.length;k++){if(!hit){c[k].classList.add('hide');}}}}");
			sb.Append("</script>");

			// 馀额轨迹 (L0 参考)
			sb.Append("<div class=card><h2>馀额轨迹 (L0 参考 — 若帐户另有出入金会误差)</h2>");
			// With no snapshots, both the chart and the table are skipped.
			if(r.BalancePoints.Count==0){
				sb.Append("<p class=meta>尚无馀额快照 (每期结算后自动记录)。</p>");
			}else{
				sb.Append(BuildBalanceSvg(r.BalancePoints));
				sb.Append("<table><tr><th>时间</th><th>期号</th><th>实际馀额</th><th>期望馀额</th><th>偏差</th><th>该期盈亏</th></tr>");
				foreach(ReconcileBalancePoint bp in r.BalancePoints){
					// Deviation is actual minus expected. Rows without an expected value show
					// dashes and are never flagged; other rows are flagged when the deviation
					// exceeds 0.01 in either direction.
					double dv=bp.HasExpected?bp.Actual-bp.Expected:0;
					string dcls=bp.HasExpected&&Math.Abs(dv)>0.01?" class=bad":"";
					// Only the time of day is shown, not the date.
					sb.Append("<tr").Append(dcls).Append("><td>").Append(bp.Time.ToString("HH:mm:ss")).Append("</td>");
					sb.Append("<td>").Append(H(bp.Expect)).Append("</td>");
					sb.Append("<td>").Append(bp.Actual.ToString("0.###")).Append("</td>");
					sb.Append("<td>").Append(bp.HasExpected?bp.Expected.ToString("0.###"):"—").Append("</td>");
					sb.Append("<td>").Append(bp.HasExpected?dv.ToString("0.###"):"—").Append("</td>");
					sb.Append("<td>").Append(bp.PeriodGain.ToString("0.###")).Append("</td></tr>");
				}
				sb.Append("</table>");
			}
			sb.Append("</div>");

			sb.Append("<div class=meta>LotteryBot 盈亏自动对账 · reconciliation-design.md</div>");
			sb.Append("</body></html>");
			return sb.ToString();
		}

		static string BuildBalanceSvg(List<ReconcileBalancePoint> pts){
			// Needs at least two points, because SvgPoint divides by count-1 and a single point
			// would make that zero. With one snapshot, only the table appears.
			if(pts.Count<2)return "";
			// The vertical range covers both actual and expected values, so neither line is
			// clipped.
			double min=double.MaxValue,max=double.MinValue;
			foreach(ReconcileBalancePoint p in pts){
				if(p.Actual<min)min=p.Actual;if(p.Actual>max)max=p.Actual;
				if(p.HasExpected){if(p.Expected<min)min=p.Expected;if(p.Expected>max)max=p.Expected;}
			}
			// A flat series would give a zero range and divide by zero in SvgPoint. Widening the
			// range by 1 draws such a series along the bottom edge instead.
			if(max-min<Tol)max=min+1;
			int w=900,h=160,pad=10;
			StringBuilder act=new StringBuilder(),exp=new StringBuilder();
			for(int i=0;i<pts.Count;i++){
				act.Append(SvgPoint(i,pts.Count,pts[i].Actual,min,max,w,h,pad)).Append(" ");
				// Points without an expected value fall back to the actual balance, so the dashed
				// expected line joins the actual line there instead of breaking.
				exp.Append(SvgPoint(i,pts.Count,pts[i].HasExpected?pts[i].Expected:pts[i].Actual,min,max,w,h,pad)).Append(" ");
			}
			StringBuilder sv=new StringBuilder();
			sv.Append("<svg width=\"").Append(w).Append("\" height=\"").Append(h).Append("\" style=\"background:#fafbfc;border:1px solid #e5e7eb;border-radius:6px\">");
			sv.Append("<polyline fill=\"none\" stroke=\"#c0392b\" stroke-width=\"1.5\" stroke-dasharray=\"4 3\" points=\"").Append(exp.ToString().Trim()).Append("\"/>");
			sv.Append("<polyline fill=\"none\" stroke=\"#2563eb\" stroke-width=\"2\" points=\"").Append(act.ToString().Trim()).Append("\"/>");
			sv.Append("<text x=\"14\" y=\"18\" font-size=\"11\" fill=\"#2563eb\">— 实际馀额</text>");
			sv.Append("<text x=\"100\" y=\"18\" font-size=\"11\" fill=\"#c0392b\">--- 期望馀额</text>");
			sv.Append("</svg>");
			return sv.ToString();
		}

		/// <summary>
		/// Maps the index evenly across the width and the value into the height, flipped because
		/// SVG y grows downward. With w=900, h=160, pad=10 and three points, index 0 gives x=10 and
		/// index 2 gives x=890; the minimum value gives y=150 and the maximum gives y=10.
		/// </summary>
		static string SvgPoint(int i,int count,double v,double min,double max,int w,int h,int pad){
			double x=pad+(double)i/(count-1)*(w-2*pad);
			double y=h-pad-(v-min)/(max-min)*(h-2*pad);
			return x.ToString("0.#")+","+y.ToString("0.#");
		}

		/// <summary>
		/// Differences within Tol print as a plain green 0, so floating-point residue such as
		/// 0.0004 is hidden. Anything larger is shown bold in the bad colour with up to three
		/// decimals.
		/// </summary>
		static string DiffCell(double d){
			if(Math.Abs(d)<=Tol) return "<td class=good>0</td>";
			return "<td class=bad><b>"+d.ToString("0.###")+"</b></td>";
		}

		/// <summary>
		/// Short badges cover the four common statuses. Any other status falls back to StatusText,
		/// escaped, so MissingLocally shows 本地缺期(疑多单).
		/// </summary>
		static string PeriodBadge(ReconcilePeriodStatus s){
			switch(s){
				case ReconcilePeriodStatus.OK:return "✅一致";
				case ReconcilePeriodStatus.Pending:return "⏳未结算";
				case ReconcilePeriodStatus.MissingOnPlatform:return "❌漏单";
				case ReconcilePeriodStatus.Mismatch:return "❌错帐";
				default:return H(StatusText(s));
			}
		}

		/// <summary>
		/// Value and label are escaped, but cls is inserted as is and must be a plain class name.
		/// </summary>
		static void AppendStat(StringBuilder sb,string k,string v,string cls){
			sb.Append("<div class=stat><div class=\"v ").Append(cls).Append("\">")
				.Append(H(v)).Append("</div><div class=k>").Append(H(k)).Append("</div></div>");
		}

		/// <summary>
		/// Long status names used by the detail CSV and by the badge fallback. Any value not listed
		/// reads 仅本地.
		/// </summary>
		public static string StatusText(ReconcilePeriodStatus s){
			switch(s){
				case ReconcilePeriodStatus.OK:return "一致";
				case ReconcilePeriodStatus.Mismatch:return "金额不符";
				case ReconcilePeriodStatus.MissingOnPlatform:return "平台缺期(疑漏单)";
				case ReconcilePeriodStatus.MissingLocally:return "本地缺期(疑多单)";
				case ReconcilePeriodStatus.Pending:return "未结算";
				default:return "仅本地";
			}
		}

		/// <summary>
		/// Ampersands are replaced first, so the entities added by the later replacements are not
		/// escaped again. Single quotes pass through unchanged, so values are placed only in text
		/// or double-quoted attributes.
		/// </summary>
		static string H(string s){
			if(s==null)return "";
			return s.Replace("&","&amp;").Replace("<","&lt;").Replace(">","&gt;").Replace("\"","&quot;");
		}

		/// <summary>
		/// Quotes a field only when it holds a comma, a quote or a line break, and doubles inner
		/// quotes: a"b,c becomes "a""b,c". Null becomes an empty field.
		/// </summary>
		static string Csv(string s){
			if(s==null)return "";
			if(s.Contains(",")||s.Contains("\"")||s.Contains("\n")||s.Contains("\r"))
				return "\""+s.Replace("\"","\"\"")+"\"";
			return s;
		}

		/// <summary>
		/// Empty, '.' and '..' become unknown, because Path.Combine would otherwise leave them
		/// pointing at the parent folder or one level above it. Every other character the platform
		/// forbids in file names, which includes the directory separator, is replaced by an
		/// underscore.
		/// </summary>
		static string Sanitize(string s){
			if(string.IsNullOrEmpty(s)||s=="."||s=="..")return "unknown";
			foreach(char c in Path.GetInvalidFileNameChars())
				s=s.Replace(c,'_');
			return s;
		}
	}
}
