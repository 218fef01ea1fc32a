/*
 * Eleven steps, Step0 to Step10, whose values match their numbers (0 to 10).
 */
namespace App
{
    internal enum StepKind
    {
        Step0,

        Step1,

        Step2,

        Step3,

        Step4,

        Step5,

        Step6,

        Step7,

        Step8,

        Step9,

        Step10
    }
}
