/*
 * Runs a turn-based outbreak game in which the three public action methods spend money on cure
 * progress, vaccine progress or a treatment centre. Each action sets workingOrResearching, so only
 * one action is taken per turn. Update then resolves the turn once an action was taken or money is
 * below every cost. It adds deaths, grows infections, may grant funding and raise costs, and
 * writes the static values to named UI text objects. Clearing workingOrResearching at the end
 * reopens actions for the next turn, and DiseaseController reads the static infected count.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class NewBehaviourScript : MonoBehaviour
{
    //Variables
    public static float money = 10000000;
    public static float turnnumber = 0;
    public static int percentInfected = 0;
    public static int percentDead = 0;
    public static bool turnactive = false;
    public static int numberOfTreatmentCenters = 0;
    public double rawInfected;
    public double mortalityRate = 0.06;
    public float totalNumberOfPeople = 2000000000;
    public static float peopleInfected = 1;
    public float infectedAlive;
    public static float peopleDead = 0;
    public static float percentDoneWithCure = 0;
    public static float percentDoneWithVaccine = 0;
    public static float treatmentCenterCost = 10000;
    public static float researchVaccineCost = 150000;
    public static float researchCureCost = 250000;
    public float percentAddedToCure;
    public float percentAddedToVaccine;
    public float publicOutrage;
    public bool researchingCure;
    public bool researchingVaccine;
    public bool creatingTreatmentCenter;
    public static System.Random rnd = new System.Random();
    float vaccineRandomCostChance;
    float cureRandomCostChance;
    float gainFundingRandomChance;
    int fundingAmount;
    public bool workingOrResearching;

    public void cureResearch()
    {
        // Money must be strictly greater than the cost, so having exactly the cost is not enough.
        if (workingOrResearching == false && percentDoneWithCure < 100 && money > researchCureCost)
        {
            money -= researchCureCost;
            // Next's upper bound is exclusive, so each purchase adds 2 to 5 percent.
            percentAddedToCure = rnd.Next(2, 6);
            percentDoneWithCure += percentAddedToCure;
            researchingCure = false;
            workingOrResearching = true;

            if (percentDoneWithCure > 100)
            {
                percentDoneWithCure = 100;
            }
        }
    }

    public void createResearchCenter()
    {
        // Caps the game at 5 centres, which keeps the growth factor in the turn formula at 1.45 or
        // higher.
        if (workingOrResearching == false && money > treatmentCenterCost && numberOfTreatmentCenters < 5)
        {
            money -= treatmentCenterCost;
            numberOfTreatmentCenters += 1;
            creatingTreatmentCenter = false;
            workingOrResearching = true;
        }
    }

    public void vaccineResearch()
    {
        if (workingOrResearching == false && percentDoneWithVaccine < 100 && money > researchVaccineCost)
        {
            money -= researchVaccineCost;
            // Adds 10 to 14 percent, so at least 7 purchases are needed to reach 100.
            percentAddedToVaccine = rnd.Next(10, 15);
            percentDoneWithVaccine += percentAddedToVaccine;
            researchingVaccine = false;
            workingOrResearching = true;

            if (percentDoneWithVaccine > 100)
            {
                percentDoneWithVaccine = 100;
            }
        }
    }
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        if (peopleInfected < totalNumberOfPeople)
        {
            // && binds tighter than ||, so a turn also resolves without an action when money is
            // below all three costs, which keeps a broke player from stalling.
            if (workingOrResearching || money < treatmentCenterCost && money < researchCureCost && money < researchVaccineCost)
            {
                if (turnactive == false)
                { 

                turnactive = true;

                turnnumber += 1;
                // Uses infectedAlive from the end of the previous turn, so deaths lag infections
                // by one turn and the first turn adds none.
                peopleDead += Convert.ToInt32(infectedAlive * mortalityRate);
                if (percentDoneWithVaccine == 100)
                {
                    rawInfected = 1.1;
                    // Once the vaccine is complete, infections grow by a tenth a turn.
                    peopleInfected = peopleInfected * Convert.ToSingle(rawInfected);
                }
                else
                {
                    // Each centre takes 0.12 off the growth: 5 centres give 2.05 - 90/150 = 1.45.
                    rawInfected = 2.05 - numberOfTreatmentCenters * 18.0 / 150;
                    peopleInfected = peopleInfected * Convert.ToSingle(rawInfected);
                }
                //gainFunding 
                gainFundingRandomChance = rnd.Next(1, 20);
                // Next(1, 20) yields 1 to 19, so with 2 centres a roll of 6 or less pays out, a
                // chance of 6 in 19.
                if (gainFundingRandomChance <= (4 + numberOfTreatmentCenters))
                {
                    // Pays 100,000 times 1 to 2 + centres; with 2 centres that is 100,000 to
                    // 400,000.
                    fundingAmount = 100000 * rnd.Next(1, (3 + numberOfTreatmentCenters));
                    money += fundingAmount;
                    fundingAmount = 0;
                }
                //increaseCureCost
                cureRandomCostChance = rnd.Next(1, 100);
                // The chance grows with the turn count: on turn 10 a roll of 30 or less out of 1
                // to 99 adds 15,000 to 75,000.
                if (cureRandomCostChance <= (3 * turnnumber))
                {
                    researchCureCost += (15000 * rnd.Next(1, 6));
                }
                //increaseVaccineCost
                vaccineRandomCostChance = rnd.Next(1, 100);
                if (vaccineRandomCostChance <= (2 * turnnumber))
                {
                    researchVaccineCost += (10000 * rnd.Next(1, 10));
                }
                // Scales with infections: 50,000 infected gives 100,000 × 6 = 600,000, with
                // 100,000 as the floor.
                treatmentCenterCost = 100000 * (1 + (peopleInfected / 10000));
                if (treatmentCenterCost <= 100000)
                {
                    treatmentCenterCost = 100000;
                }

                // Both percentages are clamped below, since the infected count can grow past the
                // population within a single turn.
                percentInfected = Convert.ToInt32(peopleInfected * 100 / totalNumberOfPeople);
                percentDead = Convert.ToInt32(peopleDead * 100 / totalNumberOfPeople);
                if (percentDead > 100)
                {
                    percentDead = 100;
                }
                if (percentInfected > 100)
                {
                    percentInfected = 100;
                }

                GameObject.Find("CureCost").GetComponentInChildren<Text>().text = researchCureCost.ToString();
                GameObject.Find("VaccineCost").GetComponentInChildren<Text>().text = researchVaccineCost.ToString();
                GameObject.Find("TreatmentCenterCost").GetComponentInChildren<Text>().text = treatmentCenterCost.ToString();
                GameObject.Find("NumberOfCentersLabel").GetComponentInChildren<Text>().text = numberOfTreatmentCenters.ToString();
                GameObject.Find("PercentOfCureDone").GetComponentInChildren<Text>().text = percentDoneWithCure.ToString();
                GameObject.Find("PercentOfVaccineDone").GetComponentInChildren<Text>().text = percentDoneWithVaccine.ToString();
                GameObject.Find("MoneyValue").GetComponentInChildren<Text>().text = money.ToString();
                GameObject.Find("InfectedValue").GetComponentInChildren<Text>().text = percentInfected.ToString();
                GameObject.Find("DeadValue").GetComponentInChildren<Text>().text = percentDead.ToString();

                // Stored for the next turn's death count.
                infectedAlive = peopleInfected - peopleDead;

                turnactive = false;
                // Resetting this lets the action methods run again, and the turn then waits for
                // the next action.
                workingOrResearching = false;
                }
            
            }
        }
    }
}
