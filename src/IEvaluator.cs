/*
 * Scores the drawn hand's card values; HandManagerScript calls it once per draw.
 */
using System.Collections.Generic;

public interface IEvaluator
{
    EvalResult EvaluateCards (List<CardParameters> parameters);
}
