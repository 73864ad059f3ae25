/*
 * Keeps the game calendar in static fields, with month and day stored zero-based. updateTime
 * advances the calendar by a number of days and writes it as YYYY-MM-DD into the TimeText label.
 * monthArray gives each month's length as a pair indexed by leapYear (0 or 1), so February has 28
 * or 29 days.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeControl : MonoBehaviour
{
    private static int year = 2024;
    private static int month = 6;
    /// <summary>
    /// Zero-based: day 0 is the first of the month, and GetTime adds one to both month and day.
    /// </summary>
    private static int day = 0;
    private static int leapYear = 
        (year % 4 == 0 && year % 100 != 0) || (year % 400 == 0) ? 1 : 0;

    private static int[,] monthArray =
        {
            {31,31},{28,29},{31,31},{30,30},
            {31,31},{30,30},{31,31},{31,31},
            {30,30},{31,31},{30,30},{31,31}
        };
    private static Text textComponent;
    void Start()
    {
        textComponent = GameObject.Find("TimeText").GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public static TimeDate GetTime() {
        return new TimeDate(year, month + 1, day + 1);
    }
    /// <summary>
    /// Worked example: month 5 (June, 30 days), day 25, T 7. Since 32 is not below 30, rst = 7 −
    /// (30−25−1) = 3. The month becomes July, no whole months are skipped, and day becomes 2,
    /// displayed as 2024-07-03.
    /// </summary>
    public static void updateTime(int T) {
        if (day + T < monthArray[month, leapYear]) {
            day += T;
        }
        else {
            int rst = T - (monthArray[month, leapYear] - day - 1);
            if (month == 11){
                year ++;
                leapYear = (year % 4 == 0 && year % 100 != 0) || (year % 400 == 0) ? 1 : 0;
            }
            month = (month + 1) % 12;
            // Skips whole months while the remaining days exceed the current month's length,
            // rolling the year after December.
            while (rst > monthArray[month, leapYear])
            {
                rst -= monthArray[month, leapYear];
                if (month == 11)
                {
                    year++;
                    leapYear = (year % 4 == 0 && year % 100 != 0) || (year % 400 == 0) ? 1 : 0;
                }
                month = (month + 1) % 12;
            }
            day = rst - 1;
        }
        string yearText = year.ToString();
        string monthText = (month + 1).ToString();
        string dayText = (day + 1).ToString();
        // Pads to two digits, so month 7 becomes "07".
        if (monthText.Length == 1) {
            monthText = "0" + monthText; 
        }
        if (dayText.Length == 1) {
            dayText = "0" + dayText;
        }
        textComponent.text = yearText + "-" + monthText + "-" + dayText;

        Debug.Log("updateTime Event");
    }
}
