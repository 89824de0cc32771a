/*
 * Issue state for one lottery: its identity, the next issue with a countdown given both as text
 * and as whole seconds, and past draws each tagged with lottery id, issue number and open code.
 */
using System.Collections.Generic;

namespace Models.FENRIFEN
{
    public class CyIssue
    {
        public Lottery lottery { get; set; }
        public NextIssue nextIssue { get; set; }
        public IEnumerable<Issue> openCodes { get; set; }
    }

    public class Lottery
    {
        public string lotteryID { get; set; }
        public string lotteryName { get; set; }
        public string lotteryGroupID { get; set; }
    }

    public class NextIssue
    {
        public string issueNO { get; set; }
        public string countDown { get; set; }
        /// <summary>
        /// Seconds left before the next issue, while totalSeconds holds the full interval;
        /// countDown keeps the same countdown as text.
        /// </summary>
        public int countDownSeconds { get; set; }
        public int totalSeconds { get; set; }
    }

    public class Issue
    {
        public string lotteryID { get; set; }
        public string issueNO { get; set; }
        public string openCode { get; set; }
    }
}
