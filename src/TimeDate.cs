/*
 * A plain holder for a year, month and day with getters and setters. TimeControl.GetTime fills it
 * with one-based month and day.
 */
using UnityEngine;

public class TimeDate
{
    private int year;
    private int month;
    private int day;
    /// <summary>
    /// Stores the values as given, with no range checks.
    /// </summary>
    public TimeDate(int year, int month, int day){
        this.year = year;
        this.month = month;
        this.day = day;
    }
    public int GetYear(){
        return this.year;
    }
    public void SetYear(int year){
        this.year = year;
    }
    public int GetMonth(){
        return this.month;
    }
    public void SetMonth(int month){
        this.month = month;
    }
    public int GetDay(){
        return this.day;
    }
    public void SetDay(int day){
        this.day = day;
    }
}
