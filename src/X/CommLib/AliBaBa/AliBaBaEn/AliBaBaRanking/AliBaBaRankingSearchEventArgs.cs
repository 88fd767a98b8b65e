using System;

namespace X.CommLib.AliBaBa.AliBaBaEn.AliBaBaRanking
{
    /// <summary>
    /// What a ranking search came back with: the page read (or why it failed) and the rankings.
    /// </summary>
    public class AliBaBaRankingSearchEventArgs : EventArgs
    {
        public string Message { get; set; }

        public AliBaBaRanking[] ProductRankings { get; set; }

        public Exception Error { get; set; }

        public void Send(EventHandler<AliBaBaRankingSearchEventArgs> handler)
        {
            if (handler != null) handler(null, this);
        }
    }
}
