/*
 * Switches the team choice backdrop for a mode of "gold", "red" or "off". It fades the red and
 * gold ramp images, recolors two particle systems and sets their emission rates.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamChoiceFXManager : MonoBehaviour {
    public RectTransform bloodRampRT;
    public RectTransform goldRampRT;
    public ParticleSystem particleSystemTeamChoiceCourse;
    public ParticleSystem particleSystemTeamChoiceFine;

    public void ManageFX(string mode) {
        // Cancels ramp fades still running so a fast switch between hovers starts from the current
        // alpha.
        LeanTween.cancel(bloodRampRT.gameObject);
        LeanTween.cancel(goldRampRT.gameObject);
        float fade_in_time = 0.26f;
        float fade_out_time = 0.14f;
        int red_alpha = 0;
        int gold_alpha = 0;
        float red_alpha_duration = 0;
        float gold_alpha_duration = 0;
        float required_emission = 12f;
        Color particle_color = new Color(1f, 0f, 0f, 1f);
        // Any other mode keeps the defaults: both ramps go to alpha 0 with duration 0, and the
        // particles stay red at emission 12.
        if (mode == "gold") {
            red_alpha = 0;
            red_alpha_duration = fade_out_time;
            gold_alpha = 1;
            gold_alpha_duration = fade_in_time;
            // Only "gold" changes the particle color; "red" keeps the red default.
            particle_color = new Color(1f, 0.6f, 0f, 1f);
        } else if (mode == "red") {
            red_alpha = 1;
            red_alpha_duration = fade_in_time;
            gold_alpha = 0;
            gold_alpha_duration = fade_out_time;
        } else if (mode == "off") {
            red_alpha = 0;
            red_alpha_duration = fade_out_time;
            gold_alpha = 0;
            gold_alpha_duration = fade_out_time;
            required_emission = 0f;
        }
        LeanTween.alpha(bloodRampRT, red_alpha, red_alpha_duration);
        LeanTween.alpha(goldRampRT, gold_alpha, gold_alpha_duration);
        var main_settings_course = particleSystemTeamChoiceCourse.main;
        var main_settings_fine = particleSystemTeamChoiceFine.main;
        ParticleSystem.MinMaxGradient pcolor = new ParticleSystem.MinMaxGradient(particle_color);
        main_settings_fine.startColor = pcolor;
        main_settings_course.startColor = pcolor;
        var emission_settings_course = particleSystemTeamChoiceCourse.emission;
        var emission_settings_fine = particleSystemTeamChoiceFine.emission;
        // The coarse system gets two thirds of the fine rate: 12 gives 8 per second. "off" sets
        // both rates to 0.
        emission_settings_course.rateOverTime = required_emission / 3 * 2;
        emission_settings_fine.rateOverTime = required_emission;
    }
}
