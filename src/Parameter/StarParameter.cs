/*
 * Maps a level's completion percent to a star rating through a shared instance. Star thresholds
 * are stored per level as lists of Star entries. GetStar sorts that level's list from the highest
 * percent down and returns the star value of the first threshold the percent reaches; it returns 0
 * when none is reached or the level is unknown.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Parameter
{
    public class StarParameter
    {

        private static StarParameter instance;

        public static StarParameter Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new StarParameter();
                }

                return instance;
            }
        }

        List<List<Star>> listStar = new List<List<Star>>();

        public void SetStarParameter(Star star)
        {
            int totalStar = listStar.Count;
            // Insert needs level ≤ count, so levels must first appear in order: after levels 0 and
            // 1, level 2 is accepted and level 4 throws.
            if (totalStar <= star.level)
            {
                List<Star> lstStarLevel = new List<Star>();

                lstStarLevel.Add(star);

                listStar.Insert(star.level, lstStarLevel);
            }
            else
            {
                List<Star> lstStarLevel = listStar[star.level];

                lstStarLevel.Add(star);
            }
        }

        public int GetStar(int level, int percent)
        {
            if (level >= listStar.Count)
            {
                return 0;
            }

            int star = 0;

            // sort list star from big to small
            SortListStar(level);

            // With thresholds 90→3, 60→2 and 30→1, a percent of 75 skips 90, meets 60 and returns
            // 2; a percent of 20 returns 0.
            foreach (var item in listStar[level])
            {
                if (percent >= item.percent)
                {
                    star = item.star;
                    break;
                }
            }

            return star;
        }

        // Use only this file
        private void SortListStar(int level)
        {
            if (level >= listStar.Count)
            {
                return;
            }

            Star t = new Star();

            int count = listStar[level].Count;

            // An exchange sort: each pass leaves the largest remaining percent at index i, and
            // equal percents are never swapped.
            for (int i = 0; i < count - 1; i++)
            {
                for (int j = i + 1; j < count; j++)
                {
                    if (listStar[level][i].percent < listStar[level][j].percent)
                    {
                        t = listStar[level][i];
                        listStar[level][i] = listStar[level][j];
                        listStar[level][j] = t;
                    }
                }
            }
        }
    }
}
