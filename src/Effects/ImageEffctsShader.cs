/*
 * Holds an inspector-assigned list of shaders, with no behaviour of its own.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Effects
{
    public class ImageEffctsShader : MonoBehaviour
    {

        public List<Shader> shaders;
    }
}
