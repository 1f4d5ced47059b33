using System;
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.Msg
{
    public class RecurrencePattern
    {
        private RecurrencePatternFrequency frequency;
        private RecurrencePatternType patternType;
        private CalendarType calendarType = CalendarType.None;
        private int firstDateTime;
        private int period;
        private IList<DayOfWeek> daysOfWeek = new List<DayOfWeek>();
        private int dayOfMonth;
        private DayOfWeekIndex dayOfWeekIndex;
        private RecurrenceEndType endType;
        private int occurrenceCount;
        private DayOfWeek firstDayOfWeek;
        private IList<DateTime> deletedInstanceDates = new List<DateTime>();
        private IList<DateTime> modifiedInstanceDates = new List<DateTime>();
        private DateTime startDate;
        private DateTime endDate;
        private int startTimeOffset;
        private int endTimeOffset;

        public RecurrencePattern(byte[] buffer)
        {
            try
            {
                Parse(new BinaryReader(new MemoryStream(buffer)));
            }
            catch (EndOfStreamException)
            {
            }
        }

        private void Parse(BinaryReader reader)
        {
            reader.ReadInt16(); // ReaderVersion
            reader.ReadInt16(); // WriterVersion

            frequency = Conversion.ToRecurrencePatternFrequency(reader.ReadInt16());
            short patternTypeValue = reader.ReadInt16();
            patternType = Conversion.ToRecurrencePatternType(patternTypeValue);
            calendarType = Conversion.ToCalendarType(reader.ReadInt16());
            firstDateTime = reader.ReadInt32();
            period = reader.ReadInt32();
            reader.ReadInt32(); // SlidingFlag

            if (patternTypeValue == 0x0001)
            {
                ReadDaysOfWeek(reader.ReadInt32());
            }
            else if (patternTypeValue == 0x0003 || patternTypeValue == 0x000B)
            {
                ReadDaysOfWeek(reader.ReadInt32());
                dayOfWeekIndex = Conversion.ToDayOfWeekIndex(reader.ReadInt32());
            }
            else if (patternTypeValue != 0x0000)
            {
                dayOfMonth = reader.ReadInt32();
            }

            endType = Conversion.ToRecurrenceEndType(reader.ReadInt32());
            occurrenceCount = reader.ReadInt32();
            firstDayOfWeek = Conversion.ToDayOfWeek(reader.ReadInt32());

            int deletedInstanceCount = reader.ReadInt32();

            for (int i = 0; i < deletedInstanceCount; i++)
            {
                deletedInstanceDates.Add(Util.GetDateTime(reader.ReadInt32()));
            }

            int modifiedInstanceCount = reader.ReadInt32();

            for (int i = 0; i < modifiedInstanceCount; i++)
            {
                modifiedInstanceDates.Add(Util.GetDateTime(reader.ReadInt32()));
            }

            startDate = Util.GetDateTime(reader.ReadInt32());
            endDate = Util.GetDateTime(reader.ReadInt32());

            reader.ReadInt32(); // ReaderVersion2
            reader.ReadInt32(); // WriterVersion2

            startTimeOffset = reader.ReadInt32();
            endTimeOffset = reader.ReadInt32();
        }

        private void ReadDaysOfWeek(int mask)
        {
            for (int i = 0; i < 7; i++)
            {
                if ((mask & (1 << i)) != 0)
                {
                    daysOfWeek.Add(Conversion.ToDayOfWeek(i));
                }
            }
        }

        public RecurrencePatternFrequency Frequency
        {
            get
            {
                return frequency;
            }
        }

        public RecurrencePatternType PatternType
        {
            get
            {
                return patternType;
            }
        }

        public CalendarType CalendarType
        {
            get
            {
                return calendarType;
            }
        }

        public int FirstDateTime
        {
            get
            {
                return firstDateTime;
            }
        }

        public int Period
        {
            get
            {
                return period;
            }
        }

        public IList<DayOfWeek> DaysOfWeek
        {
            get
            {
                return daysOfWeek;
            }
        }

        public int DayOfMonth
        {
            get
            {
                return dayOfMonth;
            }
        }

        public DayOfWeekIndex DayOfWeekIndex
        {
            get
            {
                return dayOfWeekIndex;
            }
        }

        public RecurrenceEndType EndType
        {
            get
            {
                return endType;
            }
        }

        public int OccurrenceCount
        {
            get
            {
                return occurrenceCount;
            }
        }

        public DayOfWeek FirstDayOfWeek
        {
            get
            {
                return firstDayOfWeek;
            }
        }

        public IList<DateTime> DeletedInstanceDates
        {
            get
            {
                return deletedInstanceDates;
            }
        }

        public IList<DateTime> ModifiedInstanceDates
        {
            get
            {
                return modifiedInstanceDates;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return startDate;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return endDate;
            }
        }

        public int StartTimeOffset
        {
            get
            {
                return startTimeOffset;
            }
        }

        public int EndTimeOffset
        {
            get
            {
                return endTimeOffset;
            }
        }
    }
}
